#region


#endregion

namespace GoogleMobileAds.Api
{
    /// <summary>
    ///     Constants for referring to a user's gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Values for describing a user's gender.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
