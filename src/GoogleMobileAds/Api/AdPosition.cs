using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum used to set the position of a <see cref="BannerView" />.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Ad position is at the top of the screen.
        /// </summary>
        Top,
        /// <summary>
        /// Ad position is at the bottom of the screen.
        /// </summary>
        Bottom,
        /// <summary>
        /// Ad position is at the top-left of the screen.
        /// </summary>
        TopLeft,
        /// <summary>
        /// Ad position is at the top-right of the screen.
        /// </summary>
        TopRight,
        /// <summary>
        /// Ad position is at the bottom-left of the screen.
        /// </summary>
        BottomLeft,
        /// <summary>
        /// Ad position is at the bottom-right of the screen.
        /// </summary>
        BottomRight,
        /// <summary>
        /// Ad position is at the center of the screen.
        /// </summary>
        Center
    }
}
