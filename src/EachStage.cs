/*
 * Handles one stage-select button. SetStageNumberLabel has to run first, because the grade lookup
 * and LoadLevel both read the stageNumber it stores.
 */
using UnityEngine;

public class EachStage : MonoBehaviour {
	
	public UIAtlas iconAtlas;
	int stageNumber;
	UILabel stageNumberLabel;
	UISprite gradeIcon;

	void Awake(){	// initialize panel information 
		stageNumberLabel = transform.Find("Label").GetComponent<UILabel>();
		gradeIcon = transform.Find("GradeIcon").GetComponent<UISprite>();
	}
	
	public void SetStageNumberLabel(int number){
		stageNumber = number;
		// The stored index starts at zero and the label shows one more, so index 0 displays "1".
		stageNumberLabel.text = (stageNumber+1).ToString();
	}
	
	public void SetGradeSprite(bool visible) {
		if (visible) {
			GetComponent<UISprite>().color = GameConfig.WHITE220;
			// The saved classic grade for this stage selects an icon name through
			// GameConfig.STAGE_GRADE_ICON.
			int gradeIndex = DataManager.Instance.classicGrade[stageNumber];
			gradeIcon.spriteName = iconAtlas.GetSprite(GameConfig.STAGE_GRADE_ICON[gradeIndex]).name;
		} else
			gradeIcon.enabled = false;
	}
	
	public void LoadLevel() {
		DataManager.Instance.currentStageIndex = stageNumber;
		DataManager.Instance.currentGameMode = GameMode.ClassicMode;
		Application.LoadLevel("PlayScene");
	}
}
