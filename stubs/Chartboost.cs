// Stand-in for the Chartboost ad service (ChartboostSDK): a cached interstitial or more-apps page
// is used up by its show; a show with nothing cached shows nothing. It keeps what was shown.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");
        readonly string name;
        CBLocation(string name) => this.name = name;
        public override string ToString() => name;
    }

    public static class Chartboost
    {
        public static readonly HashSet<string> cached = new HashSet<string>();
        public static readonly List<string> shown = new List<string>();

        public static void cacheInterstitial(CBLocation location) => Cache("interstitial " + location);
        public static void cacheMoreApps(CBLocation location) => Cache("more apps " + location);
        public static void showInterstitial(CBLocation location) => Show("interstitial " + location);
        public static void showMoreApps(CBLocation location) => Show("more apps " + location);

        static void Cache(string what)
        {
            Console.WriteLine("[Chartboost] cache " + what);
            cached.Add(what);
        }

        static void Show(string what)
        {
            if (!cached.Remove(what))
            {
                Console.WriteLine("[Chartboost] nothing cached for " + what);
                return;
            }
            Console.WriteLine("[Chartboost] show " + what);
            shown.Add(what);
        }
    }
}
