/*
 * Keeps the last-awakened instance in a static field and, at Start, creates a bottom smart banner
 * and preloads an interstitial through the mobile ads client. ReloadNormalBanner destroys the
 * banner before requesting a new one, and ShowInterstitialBanner shows the interstitial only if it
 * has loaded, then requests the next. Both public calls need Start to have run first, since Start
 * creates the clients.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class AdMob : MonoBehaviour
{
	public static AdMob Instance;

	public string bannerAdUnitId;
	public string interstitialAdUnitId;

	IGoogleMobileAdsBannerClient banner;
	IGoogleMobileAdsInterstitialClient interstitial;

	void Awake ()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start ()
	{
		RequestBanner ();

		interstitial = new AdServiceClient ();
		interstitial.CreateInterstitialAd (interstitialAdUnitId);
		interstitial.LoadAd (new AdRequest ());
	}

	void RequestBanner ()
	{
		banner = new AdServiceClient ();
		banner.CreateBannerView (bannerAdUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		banner.LoadAd (new AdRequest ());
		banner.ShowBannerView ();
	}

	public void ReloadNormalBanner ()
	{
		banner.DestroyBannerView ();
		RequestBanner ();
	}

	public void ShowInterstitialBanner ()
	{
		if (interstitial.IsLoaded ()) {
			interstitial.ShowInterstitial ();
		}
		interstitial.LoadAd (new AdRequest ());
	}
}
