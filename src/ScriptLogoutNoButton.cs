/*
 * Cancels the logout dialog by deactivating its overlay, background, text and both buttons. This
 * is the reverse of ScriptLogoutButton.
 */
using UnityEngine;

public class ScriptLogoutNoButton : MonoBehaviour {

	public GameObject LogoutBlacksource;
	public GameObject LogoutBackground;
	public GameObject LogoutText;
	public GameObject LogoutYesButton;
	public GameObject LogoutNoButton;

	public void ClickLogoutNoButton(){
		Debug.Log ("click logout no button");
		LogoutBlacksource.SetActive (false);
		LogoutBackground.SetActive(false);
		LogoutText.SetActive(false);
		LogoutYesButton.SetActive(false);
		LogoutNoButton.SetActive(false);
	}
}
