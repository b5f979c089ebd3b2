using UnityEngine;

/// <summary>
/// The tutorial button's click handler only writes a log line.
/// </summary>
public class ScriptTutorialButton : MonoBehaviour {

	public void ClickTutorialButton(){
		Debug.Log ("click tutorial button");
	}
}
