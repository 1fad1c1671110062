namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Values for setting the user's gender. The default is 'Unknown'. Specify the user's gender
    /// once you have this information to improve the likelihood of serving relevant ads.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is first, so it is the enum's default value, 0.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
