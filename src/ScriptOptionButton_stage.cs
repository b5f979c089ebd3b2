using UnityEngine;

/// <summary>
/// Opens the options overlay from the stage-select screen. Unlike ScriptOptionButton, it plays no
/// sound and does not enable a background collider. Only the tutorial and option buttons have their
/// colliders switched off before the overlay pieces are activated.
/// </summary>
public class ScriptOptionButton_stage : MonoBehaviour {
	
	public GameObject StageButton1;
	public GameObject StageButton2;
	public GameObject StageButton3;
	public GameObject StageButton4;
	public GameObject StageButton5;
	public GameObject StageButton6;
	public GameObject StageButton7;
	public GameObject StageButton8;
	public GameObject StageButton9;
	public GameObject StageButton10;
	public GameObject StageButton11;
	public GameObject StageButton12;
	public GameObject StageButton13;
	public GameObject StageButton14;
	public GameObject StageButton15;
	public GameObject StageButton16;
	public GameObject StageButton17;
	public GameObject StageButton18;
	public GameObject StageButton19;
	public GameObject StageButton20;
	public GameObject TutorialButton;
	public GameObject OptionButton;
	public GameObject blackSource;
	public GameObject OptionBackground;
	public GameObject SoundSlider;
	public GameObject CreditButton;
	public GameObject LogoutButton;
	public void ClickOptionButton(){
		Debug.Log ("click option button");

		// These two buttons stop taking taps while the overlay is open.
		TutorialButton.GetComponent<BoxCollider>().enabled = false;
		OptionButton.GetComponent<BoxCollider>().enabled = false;
		
		blackSource.SetActive(true);
		OptionBackground.SetActive(true);
		SoundSlider.SetActive(true);
		CreditButton.SetActive(true);
		LogoutButton.SetActive(true);
		// The tint is set after activation, leaving the overlay white at 70% alpha.
		blackSource.GetComponent<UISprite>().color = new Color(1,1,1,0.7f);
	}
}
