/*
 * Loads a Google Mobile Ads interstitial when the scene starts and keeps one loaded for ShowAd to
 * display. RequestInterstitial creates the ad and its shared request once. ShowAd shows the ad
 * only when it is loaded, then starts a new load with the same stored request, so Start must run
 * before ShowAd. A failed load writes a message into the tex label. RequestBanner builds a bottom
 * smart banner with test devices and loads it with its own request.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using GoogleMobileAds.iOS;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.UI;

public class AdmobManager : MonoBehaviour
{

    public InterstitialAd interstitial;
    /// <summary>
    /// Built once in RequestInterstitial and reused by every later reload in ShowAd.
    /// </summary>
    AdRequest request;
    public Text tex;
    // Use this for initialization
    void Start()
    {
        RequestInterstitial();
        
    }

    private void RequestBanner()
    {
        string adUnitId = "YOUR_AD_UNIT_ID";

        // Create a smart banner at the bottom of the screen.
        BannerView bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
        bannerView.AdOpened += HandleAdOpened;
        bannerView.AdClosed += HandleAdClosed;
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder()
                                         .AddTestDevice(AdRequest.TestDeviceSimulator)       // Simulator.
                                          .AddTestDevice("TEST_DEVICE_ID_1")
        .AddTestDevice("TEST_DEVICE_ID_2")        // Test device.
                                         .Build();
       bannerView.LoadAd(request);
        // Load the banner with the request.
       
    }

    void RequestInterstitial()
    {
        string adUnitId = "YOUR_AD_UNIT_ID";
        // Initialize an InterstitialAd.
        this.interstitial = new InterstitialAd(adUnitId);
        // Called when an ad request failed to load.
        this.interstitial.AdFailedToLoad += this.AdFailedToLoad;
        // Create an empty ad request.
        this.request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        this.interstitial.LoadAd(request);
    }

    public void ShowAd()
	{
        if (this.interstitial.IsLoaded())
        {
            this.interstitial.Show();
        }
        else
        {
        }
        // Runs whether or not the ad was shown, so each call starts another load.
        this.interstitial.LoadAd(request);
    }
    private void HandleAdOpened(object sender, EventArgs e)
    {
        
    }
    private void HandleAdClosed(object sender, EventArgs e)
    {
       
    }
    private void AdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
    {
        tex.text = "fail";
    }
}
