// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): no ads are fetched; it prints
// what the user would see. A banner shows as soon as it is loaded; an interstitial shows once,
// with the unit ID it was requested for.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition
    {
        Top,
        Bottom
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("Ad: banner loaded");
            Show();
        }

        public void Show() => Console.WriteLine("Ad: banner shown");

        public void Hide() => Console.WriteLine("Ad: banner hidden");
    }

    public class InterstitialAd
    {
        bool loaded;
        readonly string unit;

        public InterstitialAd(string adUnitId)
        {
            unit = adUnitId;
        }

        public void LoadAd(AdRequest request) => loaded = true;

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (loaded)
            {
                Console.WriteLine("Ad: interstitial shown (unit " + unit + ")");
                loaded = false;
            }
        }
    }
}
