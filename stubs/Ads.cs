// Stand-ins for the ad networks (not rebuilt): Unity Ads, Heyzap, Chartboost, AppLovin and the AdMob
// demo script. Each logs what it is asked; nothing is fetched or shown.
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        internal static bool initialized;

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
            Debug.Log("Unity Ads: initialised " + gameId);
        }

        /// <summary>
        /// Ready as soon as Initialize has run, for any placement; Unity Ads reports ready only
        /// once an ad has loaded.
        /// </summary>
        public static bool IsReady() { return initialized; }

        public static bool IsReady(string placementId) { return initialized; }

        public static void Show() { Debug.Log("Unity Ads: an ad was shown"); }
    }
}

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;

        public static void Start(string publisherId, int flags) { Debug.Log("Heyzap: started " + publisherId); }
    }

    public static class HZVideoAd
    {
        static bool fetched;

        public static void Fetch() { fetched = true; Debug.Log("Heyzap: video fetched"); }

        public static bool IsAvailable() { return fetched; }

        public static void Show() { fetched = false; Debug.Log("Heyzap: video shown"); }
    }

    public static class HZInterstitialAd
    {
        static bool fetched;

        public static void Fetch() { fetched = true; Debug.Log("Heyzap: interstitial fetched"); }

        public static bool IsAvailable() { return fetched; }

        public static void Show() { fetched = false; Debug.Log("Heyzap: interstitial shown"); }
    }
}

namespace ChartboostSDK
{
    public class CBLocation
    {
        readonly string name;

        CBLocation(string name) { this.name = name; }

        public static readonly CBLocation HomeScreen = new CBLocation("Home Screen");
        public static readonly CBLocation Default = new CBLocation("Default");

        public override string ToString() { return name; }
    }

    public static class Chartboost
    {
        static readonly System.Collections.Generic.HashSet<CBLocation> cached = new System.Collections.Generic.HashSet<CBLocation>();

        /// <summary>
        /// Counts as cached at once; Chartboost downloads in the background, so hasInterstitial
        /// turns true only later.
        /// </summary>
        public static void cacheInterstitial(CBLocation location) { cached.Add(location); Debug.Log("Chartboost: cached " + location); }

        public static bool hasInterstitial(CBLocation location) { return cached.Contains(location); }

        public static void showInterstitial(CBLocation location) { cached.Remove(location); Debug.Log("Chartboost: shown " + location); }
    }
}

public static class AppLovin
{
    /// <summary>Nothing preloads an interstitial here.</summary>
    public static bool HasPreloadedInterstitial() { return false; }

    public static void ShowInterstitial() { Debug.Log("AppLovin: interstitial shown"); }
}

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    bool requested;

    public void RequestBanner() { Debug.Log("AdMob: banner requested"); }

    public void RequestInterstitial() { requested = true; Debug.Log("AdMob: interstitial requested"); }

    public void ShowInterstitial()
    {
        if (!requested) return;
        requested = false;
        Debug.Log("AdMob: interstitial shown");
    }
}
