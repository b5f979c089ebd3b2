// Stand-in for the Google Mobile Ads plug-in's interstitial ads: no ad service is reached. A load
// succeeds for any non-empty unit id; Show prints the ad, and the user closes it at once.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public event EventHandler<EventArgs> AdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
        public event EventHandler<EventArgs> AdClosed;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            if (string.IsNullOrEmpty(adUnitId))
            {
                if (AdFailedToLoad != null)
                    AdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "No ad unit id" });
                return;
            }
            loaded = true;
            if (AdLoaded != null)
                AdLoaded(this, EventArgs.Empty);
        }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded)
                return;
            Debug.Log("[Ad " + adUnitId + " shows; the user closes it]");
            loaded = false;
            if (AdClosed != null)
                AdClosed(this, EventArgs.Empty);
        }
    }
}
