using UnityEngine;

/// <summary>
/// Opens the options overlay on the main menu. It plays a sound and turns on the background's
/// collider so that a tap there closes the overlay through ScriptPlayBackground. It turns off the
/// menu buttons' colliders so they can't be pressed underneath.
/// </summary>
public class ScriptOptionButton : MonoBehaviour {
	public AudioClip sfx2;
	public GameObject playBackground;
	public GameObject ClassicButton;
	public GameObject SurvivalButton;
	public GameObject TutorialButton;
	public GameObject OptionButton;
	public GameObject blackSource;
	public GameObject OptionBackground;
	public GameObject SoundSlider;
	public GameObject CreditButton;
	public GameObject LogoutButton;

	
	public void ClickOptionButton(){
		Debug.Log ("click option button");
		AudioManager.Instance.PlaySfx(sfx2);
		// This collider is what later lets ScriptPlayBackground.ClickPlayBackground receive the
		// closing tap.
		playBackground.GetComponent<BoxCollider>().enabled = true;
		ClassicButton.GetComponent<BoxCollider>().enabled = false;
		SurvivalButton.GetComponent<BoxCollider>().enabled = false;
		TutorialButton.GetComponent<BoxCollider>().enabled = false;
		OptionButton.GetComponent<BoxCollider>().enabled = false;

		blackSource.SetActive(true);
		OptionBackground.SetActive(true);
		SoundSlider.SetActive(true);
		CreditButton.SetActive(true);
		LogoutButton.SetActive(true);
		// The tint is applied after activation, leaving the overlay white at 70% opacity.
		blackSource.GetComponent<UISprite>().color = new Color(1,1,1,0.7f);
	}
}
