// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): no ad network here. Each call prints
// one line; a requested ad loads at once.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);
        public readonly int width, height;
        public AdSize(int width, int height) { this.width = width; this.height = height; }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdView
    {
        protected readonly string kind, adUnitId;
        protected AdView(string kind, string adUnitId) { this.kind = kind; this.adUnitId = adUnitId; }
        protected void Print(string what) { Console.WriteLine("AdMob " + kind + " " + adUnitId + ": " + what); }
        public event EventHandler<EventArgs> OnAdLoaded;
        /// <summary>
        /// This stub raises OnAdLoaded at once inside LoadAd. The real SDK loads over the network
        /// and raises the event later, or raises a failure event instead.
        /// </summary>
        public void LoadAd(AdRequest request) { Print("loaded"); OnAdLoaded?.Invoke(this, EventArgs.Empty); }
        public void Show() { Print("shown"); }
        public void Destroy() { Print("removed"); }
    }

    public class BannerView : AdView
    {
        public BannerView(string adUnitId, AdSize size, AdPosition position) : base("banner", adUnitId) { }
    }

    public class InterstitialAd : AdView
    {
        public InterstitialAd(string adUnitId) : base("interstitial", adUnitId) { }
    }

    public class NativeExpressAdView : AdView
    {
        public NativeExpressAdView(string adUnitId, AdSize size, AdPosition position) : base("native express", adUnitId) { }
    }
}
