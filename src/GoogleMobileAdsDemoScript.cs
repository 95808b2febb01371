using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Requests and shows the ads that AdBanner asks for, with the unit ids in GlobalValues.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour {

	BannerView bannerView;
	InterstitialAd interstitial;

	public void RequestBanner () {
		bannerView = new BannerView (GlobalValues.bannerID, AdSize.Banner, AdPosition.Bottom);
		bannerView.LoadAd (new AdRequest.Builder ().Build ());
	}

	public void ShowBanner () {
		bannerView.Show ();
	}

	public void RequestInterstitial () {
		interstitial = new InterstitialAd (GlobalValues.InterID);
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}

	/// <summary>
	/// Shows the interstitial once it is loaded and clears AdBanner.needInter, so AdBanner then
	/// requests the next one once.
	/// </summary>
	public void ShowInterstitial () {
		if (interstitial != null && interstitial.IsLoaded ()) {
			interstitial.Show ();
			AdBanner.needInter = false;
		}
	}
}
