namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Elements for position constants. Used to position banner ads and native express ads on the
    /// screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// The values are explicit, so reordering members never changes the integer each position
        /// maps to.
        /// </summary>
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
        Center = 6,
    }
}
