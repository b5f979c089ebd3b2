using UnityEngine;

/// <summary>
/// Closes the options overlay, either from a tap on the background or from the Escape key. It
/// reverses ScriptOptionButton by re-enabling the menu button colliders, disabling its own, and
/// deactivating the overlay objects.
/// </summary>
public class ScriptPlayBackground : MonoBehaviour {
	
	public GameObject playBackground;
	public GameObject playButton;
	public GameObject rankButton;
	public GameObject TutorialButton;
	public GameObject OptionButton;
	public GameObject blackSource;
	public GameObject OptionBackground;
	public GameObject SoundSlider;
	public GameObject CreditButton;
	public GameObject LogoutButton;


	void Update ()
	{
		// Checked every frame, so Escape closes the overlay even when it is not open.
		if (Input.GetKeyDown(KeyCode.Escape) ){
			ClickPlayBackground();	
		}
	}

	public void ClickPlayBackground(){
		Debug.Log ("click play background");
		// Disabling this collider means later taps reach the menu buttons rather than closing
		// again.
		playBackground.GetComponent<BoxCollider>().enabled = false;
		playButton.GetComponent<BoxCollider>().enabled = true;
		rankButton.GetComponent<BoxCollider>().enabled = true;
		TutorialButton.GetComponent<BoxCollider>().enabled = true;
		OptionButton.GetComponent<BoxCollider>().enabled = true;

		blackSource.SetActive(false);
		OptionBackground.SetActive(false);
		SoundSlider.SetActive(false);
		CreditButton.SetActive(false);
		LogoutButton.SetActive(false);

	}
}
