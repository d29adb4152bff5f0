/*
 * Stand-in for the mobile ad service, which is not here: a load makes the ad loaded and prints
 * "ad loaded"; Show shows a loaded ad once and prints "ad shown". No load fails.
 */
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        public class Builder
        {
            public Builder AddTestDevice(string deviceId) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class InterstitialAd
    {
        bool loaded;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            UnityEngine.Engine.Print("ad loaded");
        }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            UnityEngine.Engine.Print("ad shown");
        }
    }

    public class BannerView
    {
        public event EventHandler<EventArgs> AdOpened, AdClosed;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public void LoadAd(AdRequest request) { }
    }
}

// The imported namespaces below each hold one plain type, so that their imports resolve.
namespace GoogleMobileAds.Common
{
    public class AdsPlaceholder { }
}

namespace GoogleMobileAds.iOS
{
    public class IosAdsPlaceholder { }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    public class GameCenterPlaceholder { }
}
