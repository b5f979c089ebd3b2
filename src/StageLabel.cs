using UnityEngine;

/// <summary>
/// Shows the stage index starting from 1.
/// </summary>
public class StageLabel : MonoBehaviour {

	public StageLabel()
	{

	}
	// Update is called once per frame
	void Update () {
		gameObject.GetComponent<UILabel>().text = (DataManager.Instance.currentStageIndex + 1).ToString();
	}
}
