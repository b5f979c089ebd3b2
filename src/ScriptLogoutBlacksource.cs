/*
 * Closes the logout dialog when its dimming overlay is clicked. It deactivates the same five
 * objects that ScriptLogoutButton activates.
 */
using UnityEngine;

public class ScriptLogoutBlacksource : MonoBehaviour {

	public GameObject LogoutBlacksource;
	public GameObject LogoutBackground;
	public GameObject LogoutText;
	public GameObject LogoutYesButton;
	public GameObject LogoutNoButton;

	/// <summary>
	/// Clicking the overlay has the same effect as the dialog's No button.
	/// </summary>
	public void ClickLogoutBlacksource(){
		Debug.Log ("click logout blacksource");
		LogoutBlacksource.SetActive (false);
		LogoutBackground.SetActive(false);
		LogoutText.SetActive(false);
		LogoutYesButton.SetActive(false);
		LogoutNoButton.SetActive(false);
	}
}
