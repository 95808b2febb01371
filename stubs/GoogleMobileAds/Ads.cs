// Stand-in for the Google Mobile Ads plug-in (not the ad service): banners and interstitials go
// through one client that prints each call. An interstitial counts as loaded once LoadAd was
// called on it.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        /// <summary>
        /// Banner carries no size in this stub, while in the plug-in it is 320 by 50.
        /// </summary>
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        readonly IGoogleMobileAdsBannerClient client = new AdClient("banner");

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) => client.CreateBannerView(adUnitId, adSize, position);

        public void LoadAd(AdRequest request) => client.LoadAd(request);

        /// <summary>
        /// This only prints the call, while the plug-in puts the banner on screen.
        /// </summary>
        public void Show() => client.ShowBannerView();
    }

    public class InterstitialAd
    {
        readonly IGoogleMobileAdsInterstitialClient client = new AdClient("interstitial");

        public InterstitialAd(string adUnitId) => client.CreateInterstitialAd(adUnitId);

        public void LoadAd(AdRequest request) => client.LoadAd(request);

        public bool IsLoaded() => client.IsLoaded();

        public void Show() => client.ShowInterstitial();
    }
}

namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    internal class AdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
    {
        readonly string kind;
        string adUnitId;
        bool loaded;

        public AdClient(string kind) => this.kind = kind;

        void Print(string call) => Console.WriteLine("Ads " + kind + " " + adUnitId + " " + call);

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            Print("CreateBannerView " + position);
        }

        public void CreateInterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
            Print("CreateInterstitialAd");
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Print("LoadAd");
        }

        public bool IsLoaded() => loaded;

        public void ShowBannerView() => Print("ShowBannerView");

        public void HideBannerView() => Print("HideBannerView");

        public void DestroyBannerView() => Print("DestroyBannerView");

        public void ShowInterstitial() => Print("ShowInterstitial");

        public void DestroyInterstitial() => Print("DestroyInterstitial");
    }
}
