using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum containing the different native ad types supported by the Google Mobile Ads SDK.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Native ad with assets defined by publisher and rendered via a template.
        /// </summary>
        CustomTemplate,
    }
}
