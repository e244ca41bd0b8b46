// Stand-in for the Chartboost SDK: no network. A location has an interstitial once it was cached,
// unless the run switches fill off; showInterstitial prints and counts the advert.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public static class Chartboost
    {
        public static bool fill = true;
        public static int shown;
        static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

        public static void cacheInterstitial(CBLocation location) => cached.Add(location);
        public static bool hasInterstitial(CBLocation location) => fill && cached.Contains(location);

        public static void showInterstitial(CBLocation location)
        {
            shown++;
            Console.WriteLine("Chartboost showed an interstitial");
        }
    }
}
