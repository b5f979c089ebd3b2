using UnityEngine;

public class ScirptLogo : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Starts black and fades to white over 5 seconds.
		gameObject.GetComponent<UISprite>().color = new Color(0,0,0);
		TweenColor.Begin(gameObject.GetComponent<UISprite>().gameObject, 5, new Color(1,1,1));
	}
	
	// Update is called once per frame
	void Update () {
		// Any left click or tap skips to the login scene, even in the middle of the fade.
		if ( Input.GetMouseButtonDown(0) ){
			Debug.Log("Pressed left click.");
			Application.LoadLevel("login_scene");
		}

	}
}
