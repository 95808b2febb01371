#region

using GoogleMobileAds.Api;

#endregion

namespace GoogleMobileAds.Common
{
    /// <summary>
    ///     The language-agnostic interface that serves as a client for the GMA BannerView AdMob
    ///     plugin. This API containes all the functionality necessary for loading and displaying
    ///     banner ads.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        ///     Creates a <see cref="BannerView" /> with the given AdMob AdUnit Id, <see cref="AdSize" />, and
        ///     <see cref="AdPosition" />.
        /// </summary>
        /// <remarks>
        ///     The banner loads and becomes visible in the given position. If a banner already exists, it is
        ///     removed and a new banner is created.
        /// </remarks>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        ///     Loads a <see cref="BannerView" /> ad with the specified request.
        /// </summary>
        /// <remarks>
        ///     <see cref="CreateBannerView(string, GoogleMobileAds.Api.AdSize, GoogleMobileAds.Api.AdPosition)" /> must be
        ///     called first.
        /// </remarks>
        void LoadAd(AdRequest request);

        /// <summary>
        ///     Shows the <see cref="BannerView" /> if hidden.
        /// </summary>
        /// <remarks>
        ///     <see cref="CreateBannerView(string, GoogleMobileAds.Api.AdSize, GoogleMobileAds.Api.AdPosition)" /> must be
        ///     called first.
        /// </remarks>
        void ShowBannerView();

        /// <summary>
        ///     Hides the <see cref="BannerView" /> from the screen.
        /// </summary>
        /// <remarks>
        ///     <see cref="CreateBannerView(string, GoogleMobileAds.Api.AdSize, GoogleMobileAds.Api.AdPosition)" /> must be
        ///     called first.
        /// </remarks>
        void HideBannerView();

        /// <summary>
        ///     Destroys the BannerView.
        /// </summary>
        void DestroyBannerView();
    }
}
