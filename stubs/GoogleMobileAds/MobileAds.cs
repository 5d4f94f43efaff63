// Plain stand-in for Google Mobile Ads' MobileAds (an ad service): initializing needs nothing here.
namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
        }
    }
}
