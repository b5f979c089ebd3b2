/*
 * Starts ad setup on Awake and keeps this object alive across scene loads.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	void Awake() {
		// admob
        AdManager.Instance.InitAds();
		//singleton
		DontDestroyOnLoad(gameObject);
	}
}
