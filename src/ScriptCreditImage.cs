/*
 * Hides the assigned credit image again when that image is clicked.
 */
using UnityEngine;

public class ScriptCreditImage : MonoBehaviour {
	public GameObject CreditImage;

	public void ClickCreditImage(){
		Debug.Log ("click credit image");
		CreditImage.SetActive (false);
	}
}
