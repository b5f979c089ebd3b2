using UnityEngine;

/// <summary>
/// moveSoundSlider has an empty body, so calling it has no effect.
/// </summary>
public class ScriptSoundSlider : MonoBehaviour {



	public void moveSoundSlider(){


	}
}
