// Plain stand-in for Google Mobile Ads' RewardBasedVideoAd (an ad service): LoadAd makes a video ready; Show plays it to the end.
// A test may set that no video is served or that the viewer closes it early.
using System;

namespace GoogleMobileAds.Api
{
    public class RewardBasedVideoAd
    {
        private static RewardBasedVideoAd _instance;
        private bool _loaded;

        /// <summary>Set by a test: no video is served, so none is ever loaded.</summary>
        public bool noFill;
        /// <summary>Set by a test: the viewer closes the video before its end, so it rewards nothing.</summary>
        public bool closedEarly;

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
            return _loaded && !noFill;
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            _loaded = true;
        }

        /// <summary>With a video loaded, the viewer watches it to the end: rewarded, then closed (closed only, when closed early). The video is used up.</summary>
        public void Show()
        {
            if (!IsLoaded()) return;
            _loaded = false;
            if (!closedEarly) OnAdRewarded?.Invoke(this, EventArgs.Empty);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
