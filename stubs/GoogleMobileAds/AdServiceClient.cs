// Stand-in for the AdMob service behind Google Mobile Ads' banner and interstitial clients: no network and
// no ad is drawn; an ad counts as loaded once LoadAd was called, and each call prints its line.
namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;
    using UnityEngine;

    internal class AdServiceClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
    {
        private string ad;
        private bool loaded;

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.ad = "Banner " + adUnitId;
            this.Print("created at the " + position.ToString().ToLower());
        }

        public void CreateInterstitialAd(string adUnitId)
        {
            this.ad = "Interstitial " + adUnitId;
            this.Print("created");
        }

        /// <summary>
        /// The request's settings are ignored here.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            this.loaded = true;
            this.Print("loaded");
        }

        public bool IsLoaded()
        {
            return this.loaded;
        }

        public void ShowBannerView()
        {
            this.Print("shown");
        }

        public void HideBannerView()
        {
            this.Print("hidden");
        }

        public void DestroyBannerView()
        {
            this.loaded = false;
            this.Print("destroyed");
        }

        public void ShowInterstitial()
        {
            this.loaded = false;
            this.Print("shown");
        }

        public void DestroyInterstitial()
        {
            this.loaded = false;
            this.Print("destroyed");
        }

        private void Print(string what)
        {
            Debug.Log(this.ad + ": " + what);
        }
    }
}
