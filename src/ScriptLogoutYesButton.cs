using UnityEngine;

/// <summary>
/// The logout confirm button's click handler only writes a log line.
/// </summary>
public class ScriptLogoutYesButton : MonoBehaviour {

	public void ClickLogoutYesButton(){

		Debug.Log ("click logout yes button");
	}
}
