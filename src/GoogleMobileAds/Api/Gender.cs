namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender constants to use with <see cref="AdRequest.Builder"/>.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Listed first, so it is the default value of Gender.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
