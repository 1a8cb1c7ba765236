// Stand-ins for the ad SDKs (AdMob, Unity Ads, Chartboost), not their code: no ad network; each
// prints what it does as an "ad:" line.
using System;
using UnityEngine;

public class AdmobManager : MonoBehaviour
{
    bool loaded;

    public void RequestInterstitial()
    {
        loaded = true;
        Console.WriteLine("ad: AdMob interstitial loaded");
    }

    public void ShowInterstitial()
    {
        Console.WriteLine(loaded ? "ad: AdMob interstitial shown" : "ad: AdMob has no interstitial loaded");
        loaded = false;
    }
}

public class UnityAds : MonoBehaviour
{
    public void ShowAd(string placement) => Console.WriteLine("ad: Unity Ads shows " + placement);
}

public static class ChartboostManager
{
    /// <summary>Whether the network has an interstitial to give; a test sets it false for none.</summary>
    public static bool fill = true;

    public static void RequestInterstitial()
    {
        ChartboostSDK.Chartboost.cached = fill;
        Console.WriteLine(fill ? "ad: Chartboost interstitial cached" : "ad: Chartboost has no interstitial to give");
    }

    public static void ShowChartboostInterstital()
    {
        Console.WriteLine(ChartboostSDK.Chartboost.cached ? "ad: Chartboost interstitial shown" : "ad: Chartboost has no interstitial cached");
        ChartboostSDK.Chartboost.cached = false;
    }
}

namespace ChartboostSDK
{
    public enum CBLocation { Default }

    public static class Chartboost
    {
        internal static bool cached;

        public static bool hasInterstitial(CBLocation location) => cached;
    }
}
