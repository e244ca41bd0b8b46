// Stand-in for the Unity Ads SDK: no network. An advert is ready once the SDK was initialized,
// unless the run switches fill off; Show prints and counts the advert.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool fill = true;
        public static int shown;
        static bool initialized;

        public static void Initialize(string gameId) => initialized = true;
        public static bool IsReady() => initialized && fill;

        public static void Show()
        {
            shown++;
            Console.WriteLine("Unity Ads showed an interstitial");
        }
    }
}
