// Stand-in for the AdMob plug-in (GoogleMobileAds.Api): each call prints an "ads:" line; an
// interstitial counts as loaded from LoadAd until it is shown. No ad is fetched or shown.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { Console.WriteLine("ads: initialised, app \"" + appId + "\""); }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);

        public int Width { get; }
        public int Height { get; }

        public AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class BannerView
    {
        readonly string adUnitId;
        readonly AdSize size;
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.size = size;
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("ads: banner \"" + adUnitId + "\" " + size.Width + "x" + size.Height + " loaded at " + position);
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        /// <summary>
        /// The plug-in loads in the background, so IsLoaded turns true only once the network
        /// answers; here it is true as soon as this returns, and no load or failure event is ever
        /// raised.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Console.WriteLine("ads: interstitial \"" + adUnitId + "\" loaded");
        }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            loaded = false;
            Console.WriteLine("ads: interstitial \"" + adUnitId + "\" shown");
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
