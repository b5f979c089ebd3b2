/*
 * Drives one tappable grid tile. Awake finds the child "Label", and Start records the sprite's
 * starting colour before hiding the label. A press plays a sound, flashes the tile in a colour
 * that depends on the game mode, then hands BlockOrder to StageManager to check. TwinkleProcess
 * tweens the tile to a colour and back to the recorded colour, and can fade the label in and out
 * around that.
 */
using UnityEngine;
using System.Collections;

public class Block : MonoBehaviour {

	private UILabel labelObject;
	public AudioClip sfx12;

    public int BlockOrder { get; set; }

	private Color originalColor;

	void Awake(){	// initialize panel information 
		labelObject = transform.Find("Label").GetComponent<UILabel>();
	}
	
	void Start(){
		// The colour is read once, before any tween runs, so ResetBlock and TwinkleProcess always
		// return the tile to its starting colour.
		originalColor = GetComponent<UISprite>().color;
		ResetBlock();
	}

	public void ResetBlock() {
		GetComponent<UISprite>().color = originalColor;
		labelObject.alpha = 0;
	}
	
	public void ButtonDown() {

		AudioManager.Instance.PlaySfx (sfx12);
		ChangeBlockColor();
        // The input is recorded before VerifyInput runs, so the check already sees this press.
        StageManager.Instance.AddInput(BlockOrder);
        StageManager.Instance.VerifyInput();
	}

	private void ChangeBlockColor() {
		if ( DataManager.Instance.currentGameMode == GameMode.ClassicMode){
			StartCoroutine(TwinkleProcess(0.3f, false, GameConfig.GRAY70));
		}
		if ( DataManager.Instance.currentGameMode == GameMode.SurvivalMode){
			StartCoroutine(TwinkleProcess(0.3f,false,Color.black));
		}
	}
	
	public void ChangeLabel(string labelText) {	// change panel label number
		labelObject.text = labelText;
	}
	
	/// <summary>
	/// The colour change takes twinkleTime each way, so 0.3 gives about 0.6 s. The label fade-out
	/// only begins after that and runs for a further twinkleTime.
	/// </summary>
	public IEnumerator TwinkleProcess(float twinkleTime, bool showLabel, Color twinkleColor) {
		if (showLabel)
			TweenAlpha.Begin(labelObject.gameObject, twinkleTime, 1.0f);
		TweenColor.Begin(GetComponent<UISprite>().gameObject, twinkleTime, twinkleColor);
		yield return new WaitForSeconds(twinkleTime);
		TweenColor.Begin(GetComponent<UISprite>().gameObject, twinkleTime, originalColor);
		yield return new WaitForSeconds(twinkleTime);
		if (showLabel)
			TweenAlpha.Begin(labelObject.gameObject, twinkleTime, 0.0f);
	}
}
