// Stand-ins for the ad services (Unity Ads, AdMob and Heyzap): no ad is shown; each call that would
// load, show or remove an ad prints one line naming it.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool initialized;
        public static void Initialize(string gameId) => initialized = true;
        /// <summary>
        /// Reports ready as soon as Initialize has run, for any game ID, whereas Unity Ads reports
        /// ready only once an ad has loaded.
        /// </summary>
        public static bool IsReady() => initialized;
        public static void Show() => Debug.Log("Ad: Unity Ads video");
    }
}

namespace admob
{
    public class AdSize
    {
        readonly string name;
        AdSize(string name) { this.name = name; }
        public static readonly AdSize Banner = new AdSize("Banner"), MediumRectangle = new AdSize("MediumRectangle");
        public override string ToString() => name;
    }

    public static class AdPosition
    {
        public const int TOP_CENTER = 1, MIDDLE_RIGHT = 5;
    }

    public class Admob
    {
        static readonly Admob instance = new Admob();
        bool loaded;
        public static Admob Instance() => instance;
        public void initAdmob(string bannerId, string interstitialId) { }

        public void loadInterstitial()
        {
            loaded = true;
            UnityEngine.Debug.Log("Ad: AdMob load interstitial");
        }

        public bool isInterstitialReady() => loaded;

        public void showInterstitial()
        {
            loaded = false;
            UnityEngine.Debug.Log("Ad: AdMob interstitial");
        }

        public void showBannerRelative(AdSize size, int position, int marginY) =>
            UnityEngine.Debug.Log("Ad: AdMob banner " + size + (position == AdPosition.TOP_CENTER ? " at top" : " at middle right"));

        public void removeBanner() => UnityEngine.Debug.Log("Ad: AdMob remove banner");
    }
}

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        public static void Start(string publisherId, int options) { }
    }

    public static class HZInterstitialAd
    {
        public static void Fetch() => UnityEngine.Debug.Log("Ad: Heyzap fetch interstitial");
    }
}
