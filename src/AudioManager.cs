/*
 * Plays looping background music per game mode and one-shot effects on this object's audio
 * component, reachable through a static instance.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour 
{
	public AudioClip[] playSceneBgm;
	
	public static AudioManager _instance = null;

	public static AudioManager Instance
	{
		get
		{
			return _instance;
		}
	}

	// Use this for initialization
	void Awake () 
	{
		if(_instance == null)
		{
			_instance = this;
		}
	}


	public void AudioVolume(float volume)
	{
		audio.volume = volume;
	}

	public void PlayBgm(GameMode gameMode)
	{
		// The enum's integer value indexes playSceneBgm, so clips must follow enum order.
		audio.clip = playSceneBgm[(int)gameMode];
		audio.loop = true;
		audio.Play();
	}

	public void PlaySfx(AudioClip clip)
	{
		audio.PlayOneShot(clip);
	}

	public void StopPlaying()
	{
		audio.Stop();
	}


	
}
