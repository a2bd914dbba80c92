using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum used to specify a user's gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown gender.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Gender is set to male.
        /// </summary>
        Male,
        /// <summary>
        /// Gender is set to female.
        /// </summary>
        Female
    }
}
