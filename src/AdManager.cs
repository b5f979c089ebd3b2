/*
 * Shows a full-screen interstitial ad once either a usage counter or a play-time timer passes its
 * threshold. InitAds must run before any show attempt, because it creates the interstitial, hooks
 * its load, fail and close events, and starts the first load. Callers feed the two gates through
 * AdsCounterTrigger and AdsTimerSwitch, then call PlayAdsOnAlarm at natural breaks. When the ad is
 * closed, the next ad is requested, both gates reset and the timer restarts.
 */
using UnityEngine;

public class AdManager : MonoBehaviour {
    public string key;
	/// <summary>
	/// Seconds of timed play before an ad is due; zero or less disables the timer gate and makes
	/// AdsTimerSwitch refuse.
	/// </summary>
	public float adsTimer;
	/// <summary>
	/// Trigger count that must be exceeded, not just reached; with 3, the fourth AdsCounterTrigger
	/// call makes an ad due.
	/// </summary>
	public int adsCounter;

	GoogleMobileAds.Api.InterstitialAd interstitial;
	GoogleMobileAds.Api.AdRequest adRequest;
	
	float currentTime;
	uint currentCount;
	bool timerOn;
	
	private static AdManager instance = null;
	public static AdManager Instance
	{
		get { return instance; }
	}
	void Awake ()
	{
		// Assigned unconditionally, so if several instances wake, the last one becomes Instance.
		instance = this;
	}
	void Update ()
	{
		if(timerOn)
			currentTime += Time.deltaTime;
	}
	public bool AdsTimerSwitch(bool onOff){
        if (adsTimer <= 0)
            return false;

		timerOn = onOff;
		Debug.Log("AdsTimer Set " + onOff);

        return true;
	}
	/// <summary>
	/// Returns false and counts nothing when the counter gate is disabled, so callers can tell the
	/// call had no effect.
	/// </summary>
	public bool AdsCounterTrigger(uint count = 1){
        if (adsCounter <= 0)
            return false;

		currentCount += count;

        return true;
	}

	public void InitAds() {
		interstitial = new GoogleMobileAds.Api.InterstitialAd (key);
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.AdClosed += HandleInterstitialClosed;

        adRequest = new GoogleMobileAds.Api.AdRequest.Builder ().Build ();
		interstitial.LoadAd (adRequest);
		Debug.Log("add init done");
	}

	public void PlayAdsOnAlarm() {
		Debug.Log("PlayAds : Current Count : " + currentCount + " Current Time : " + currentTime);
		// Counter is checked first; the comparison widens uint and int to long. Neither gate
		// resets here, so a due ad stays due until the ad is closed.
		if ( adsCounter > 0 && currentCount > adsCounter ){
            ShowAds();
            return;
        }
		if ( adsTimer > 0.0f && currentTime > adsTimer ) {
            ShowAds();
            return;
        }
	}

	void ShowAds() {
		// If the ad is not loaded yet, nothing is shown and the counters keep their values, so the
		// next PlayAdsOnAlarm tries again.
		if (interstitial.IsLoaded ()) {
			interstitial.Show();
			Debug.Log("Ads shows up!!");
		}
		else 
			Debug.Log("Ads not loaded yet..");
	}

    public void HandleInterstitialLoaded(object sender, System.EventArgs args) {
		Debug.Log("ads loaded");
    }
	
    public void HandleInterstitialFailedToLoad(object sender, GoogleMobileAds.Api.AdFailedToLoadEventArgs args) {
 		Debug.Log("HandleInterstitialFailedToLoad event received with message: "+ args.Message + "\n" + key);
	}

    public void HandleInterstitialClosed(object sender, System.EventArgs args) {
		Debug.Log("add closed");
		// Reuses the stored request to preload the next ad before the reset.
		interstitial.LoadAd(adRequest);
		ResetAlarm();
		// ResetAlarm switches the timer off, so it is switched back on here to start the next
		// timed interval.
		timerOn = true;
	}
	
	public void ResetAlarm() {
		currentTime = 0.0f;
		currentCount = 0;
		timerOn = false;
	}
}
