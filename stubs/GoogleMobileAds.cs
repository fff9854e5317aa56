// Stand-in for the Google Mobile Ads service: a loaded interstitial is ready, and showing it prints
// it and uses it up.
using System;

namespace GoogleMobileAds.Api {
    public class AdRequest {
        public class Builder {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class InterstitialAd {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request) => loaded = true;
        public bool IsLoaded() => loaded;

        public void Show() {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("Interstitial shown: " + adUnitId);
        }
    }
}
