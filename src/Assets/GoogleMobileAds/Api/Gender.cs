namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the gender of the user.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Represents the object that has not yet been assigned.
        /// </summary>
        Unknown,

        /// <summary>
        /// Represents a male gender.
        /// </summary>
        Male,

        /// <summary>
        /// Represents a female gender.
        /// </summary>
        Female
    }
}
