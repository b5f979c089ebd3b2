/*
 * The classic-mode button's click handler only writes a log line.
 */
using UnityEngine;

public class ScriptClassicButton : MonoBehaviour {

	public void ClickClassicButton(){
		Debug.Log ("click Classic button");
	}
}
