namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the positioning of an ad on the sceen when using SmartBanner.
    /// 
    /// For EditorAds, this should be specified as Top.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Position the ad at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Position the ad at the bottom of the screen.
        /// </summary>
        Bottom
    }
}
