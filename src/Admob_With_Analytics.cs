/*
 * Loads ads through the Google Mobile Ads API and makes the one live component reachable through
 * the static instance, which Awake sets. An interstitial shows itself once its load event fires.
 * The native express view has to be requested before ShowNativeExpress is called.
 * RemoveNativeExpress destroys that view and clears the field, so a later request builds a new
 * one.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Requests the banner, the interstitial and the native express ad. Sits on the "analytics" prefab
/// and is kept across scene loads.
/// </summary>
public class Admob_With_Analytics : MonoBehaviour
{
    /// <summary>
    /// Holds whichever component ran Awake last. The property only reads it.
    /// </summary>
    static Admob_With_Analytics Instance;
    public static Admob_With_Analytics instance
    {
        get
        {
            return Instance;
        }
    }

    public string bannerId = "banner";
    public string interstitialId = "interstitial";
    public string nativeExpressId = "native";
    BannerView bannerView;
    InterstitialAd interstitial;
    NativeExpressAdView nativeExpressAdView;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void RequestBanner()
    {
        bannerView = new BannerView(bannerId, AdSize.Banner, AdPosition.Bottom);
        bannerView.LoadAd(new AdRequest.Builder().Build());
    }

    /// <summary>
    /// The interstitial shows as soon as it has loaded.
    /// </summary>
    public void RequestInterstitial()
    {
        interstitial = new InterstitialAd(interstitialId);
        // The handler is attached before LoadAd, so a load that completes inside LoadAd still
        // shows the ad.
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        interstitial.Show();
    }

    public void RequestNativeExpressAdView()
    {
        nativeExpressAdView = new NativeExpressAdView(nativeExpressId, new AdSize(320, 150), AdPosition.Top);
        nativeExpressAdView.LoadAd(new AdRequest.Builder().Build());
    }

    public void ShowNativeExpress()
    {
        nativeExpressAdView.Show();
    }

    public void RemoveNativeExpress()
    {
        // Calling this before any request, or a second time, does nothing.
        if (nativeExpressAdView != null)
        {
            nativeExpressAdView.Destroy();
            nativeExpressAdView = null;
        }
    }
}
