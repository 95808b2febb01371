#region


#endregion

namespace GoogleMobileAds.Api
{
    /// <summary>
    ///     Constants for referring to positions of <see cref="BannerView" />.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Where a banner is placed on screen.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
