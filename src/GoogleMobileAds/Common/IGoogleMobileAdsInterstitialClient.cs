using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    ///     The language-agnostic interface that serves as a client for the GMA InterstitialAd AdMob
    ///     plugin.
    ///     This exposes all the functionality offered by an <see cref="InterstitialAd" />.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        ///     Creates an <see cref="InterstitialAd" /> with the given AdMob AdUnit ID.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        ///     Loads an <see cref="InterstitialAd" /> with the specifed request.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        ///     Returns whether the <see cref="InterstitialAd" /> has been loaded or not.
        /// </summary>
        bool IsLoaded();

        /// <summary>
        ///     Shows the <see cref="InterstitialAd" /> on screen.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        ///     Destroys the <see cref="InterstitialAd" /> and frees the memory retained by it.
        /// </summary>
        void DestroyInterstitial();
    }
}
