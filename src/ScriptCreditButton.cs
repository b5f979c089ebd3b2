/*
 * Shows the assigned credit image when the credit button is clicked.
 */
using UnityEngine;

public class ScriptCreditButton : MonoBehaviour {
	public GameObject CreditImage;

	public void  ClickCreditButton(){
		Debug.Log ("click Credit button");
		CreditImage.SetActive (true);
	}
}
