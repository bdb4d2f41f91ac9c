// Stand-in for the Google Mobile Ads service (GoogleMobileAds.Api): an interstitial is loaded by
// LoadAd and used up by Show. It counts the interstitials shown.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class InterstitialAd
    {
        public static int shown;
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("[AdMob] LoadAd " + adUnitId);
            loaded = true;
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            Console.WriteLine("[AdMob] Show interstitial " + adUnitId);
            loaded = false;
            shown++;
        }
    }
}
