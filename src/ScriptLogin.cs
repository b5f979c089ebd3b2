/*
 * Login click handler that logs the click and loads "start_scene".
 */
using UnityEngine;

public class ScriptLogin : MonoBehaviour {

	public void ChangePlayScene(){
		Debug.Log ("click login.");
		Application.LoadLevel("start_scene");
	}
}
