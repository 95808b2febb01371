namespace GoogleMobileAds.Common
{
    /// <summary>
    ///     The language-agnostic delegate interface for listening to ad events. This exposes events
    ///     for when an ad is loaded, fails to load, opens, closes, or will open a new activity.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        ///     Called when an ad is loaded.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        ///     Called when an ad fails to load.
        /// </summary>
        void FireAdFailedToLoad(string message);

        /// <summary>
        ///     Called when an ad opens an overlay that covers the screen.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        ///     Called when an ad is closing.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        ///     Called when an ad removes an overlay that covered the screen.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        ///     Called when an ad leaves the application (e.g., to go to the browser).
        /// </summary>
        void FireAdLeftApplication();
    }
}
