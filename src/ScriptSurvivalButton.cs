using UnityEngine;

/// <summary>
/// The survival button's click handler only writes a log line.
/// </summary>
public class ScriptSurvivalButton : MonoBehaviour {

	public void clickSurvivalButton(){
		Debug.Log ("click survival button");
	}
}
