/*
 * The logout dialog background's click handler only writes a log line.
 */
using UnityEngine;

public class ScriptLogoutBackground : MonoBehaviour {

	public void ClickLogoutBackgroud(){
		Debug.Log ("click logout background");
	}
}
