using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Both events are raised by the platform client; subscribe before LoadAd so a quick failure is
    /// not missed.
    /// </summary>
    public interface IAdLoaderClient
    {

        /// <summary>
        /// Fires when an ad loader fails to receive an ad.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Fires when an ad loader has received a custom native template ad.
        /// </summary>
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Loads an ad using the specified ad loader. All loaders in an <see cref="AdLoader"/> load
        /// ads with the same ad request.
        /// </summary>
        void LoadAd(AdRequest request);
    }
}
