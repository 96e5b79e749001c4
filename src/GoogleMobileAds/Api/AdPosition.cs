namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specifies possible ad positions on screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Positions the Ad at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Positions the Ad at the bottom of the screen.
        /// </summary>
        Bottom
    }
}
