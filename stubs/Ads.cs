// Stand-ins for the ad and analytics SDKs: they print what the game asks of them and show nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GssAdSdk
{
    public static class MelrovikAds
    {
        public static void logScreen(string screenName) => Console.WriteLine("[analytics] screen " + screenName);
    }
}

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    /// <summary>An interstitial is there for a location only once it was cached; showing it uses it up.</summary>
    public static class Chartboost
    {
        static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

        public static bool hasInterstitial(CBLocation location) => cached.Contains(location);

        public static void cacheInterstitial(CBLocation location)
        {
            Console.WriteLine("[ads] cache interstitial");
            cached.Add(location);
        }

        public static void showInterstitial(CBLocation location)
        {
            Console.WriteLine("[ads] show interstitial");
            cached.Remove(location);
        }
    }
}

public static class AlternateAdCall
{
    public static void CallInterstitialAd(string placement) => Console.WriteLine("[ads] interstitial " + placement);
}

/// <summary>The script of the gameplay scene's "UnityAds" object.</summary>
public class UnityAdsVideo : MonoBehaviour
{
    void ShowUnityVideo() => print("[ads] video");
}
