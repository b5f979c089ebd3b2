/*
 * Opens the logout confirmation. It activates the dimming overlay, background, Yes and No buttons
 * and text, the same set that ScriptLogoutNoButton and ScriptLogoutBlacksource deactivate again.
 */
using UnityEngine;

public class ScriptLogoutButton : MonoBehaviour {

	public GameObject LogoutButton;
	public GameObject CreditButton;
	public GameObject SoundSlider;
	public GameObject Blacksource_2;
	public GameObject LogoutBackground;
	public GameObject LogoutYesButton;
	public GameObject LogoutNoBUtton;
	public GameObject LogoutText;

	public void ClickLogoutButton(){
		Debug.Log ("click logout button");
		
		Blacksource_2.SetActive (true);
		LogoutBackground.SetActive(true);
		LogoutYesButton.SetActive(true);
		LogoutNoBUtton.SetActive(true);
		LogoutText.SetActive(true);
	}
}
