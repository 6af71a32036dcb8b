// Stand-ins for the ad SDKs that the game calls (Google Mobile Ads, Chartboost, Heyzap and the
// display-ad AdController): no ad network is reached; each call logs what would be shown.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        readonly string name;

        AdSize(string name) => this.name = name;

        public static readonly AdSize Banner = new AdSize("Banner");

        public override string ToString() => name;
    }

    public enum AdPosition { Bottom }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        readonly string adUnitId;
        readonly AdSize size;
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            size = adSize;
            this.position = position;
        }

        public void LoadAd(AdRequest request) => Debug.Log("ad banner " + adUnitId + " loaded (" + size + ", " + position + ")");

        public void Show() => Debug.Log("ad banner " + adUnitId + " shown");
    }
}

namespace Chartboost
{
    public static class CBBinding
    {
        public static void init(string appId, string appSignature) => Debug.Log("ad chartboost " + appId + " started");

        public static void showInterstitial(string location) => Debug.Log("ad chartboost interstitial " + location + " shown");
    }
}

public static class HeyzapAds
{
    public const int FLAG_NO_OPTIONS = 0;

    /// <summary>
    /// The options are ignored, so every flag value acts the same, unlike the real SDK.
    /// </summary>
    public static void start(string publisherId, int options) => Debug.Log("ad heyzap " + publisherId + " started");
}

public static class HZInterstitialAd
{
    public static void show(string tag = "") => Debug.Log("ad heyzap interstitial shown");
}

public static class AdController
{
    public const int TYPE_DISPLAY = 1;
    static string sectionId;

    public static void initAdWithSectionId(string id, int type) => sectionId = id;

    public static void loadAd() => Debug.Log("ad display " + sectionId + " loaded");
}
