using UnityEngine;

/// <summary>
/// Rewrites its label every frame with StageManager's current sub-level length.
/// </summary>
public class ShowOrderLength : MonoBehaviour {

	UILabel lengthLabel;
	
	void Awake(){
		lengthLabel = gameObject.GetComponent<UILabel>();
	}
	
	void Update() {
		lengthLabel.text = StageManager.Instance.SubLevelSetting.length.ToString();
	}
}
