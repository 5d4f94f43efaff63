// Plain stand-in for Google Mobile Ads' RewardBasedVideoAd (an ad service): LoadAd makes a video ready; Show plays it to the end.
using System;

namespace GoogleMobileAds.Api
{
    public class RewardBasedVideoAd
    {
        private static RewardBasedVideoAd _instance;

        /// <summary>Whether a video is ready; a test clears it for the case where none was served.</summary>
        public bool loaded;

        public static RewardBasedVideoAd Instance
        {
            get
            {
                if (_instance == null) _instance = new RewardBasedVideoAd();
                return _instance;
            }
        }

        public event EventHandler<EventArgs> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        private RewardBasedVideoAd()
        {
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = true;
        }

        /// <summary>With a video loaded, the viewer watches it to the end: rewarded, then closed. The video is used up.</summary>
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            OnAdRewarded?.Invoke(this, EventArgs.Empty);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
