// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ads are fetched. An ad is ready
// once the service is initialised, and a shown one ends at once with `result` (Finished unless a test
// sets it). It keeps the placements shown.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isInitialized;
        public static readonly List<string> shown = new List<string>();
        public static ShowResult result = ShowResult.Finished;

        public static void Initialize(string gameId, bool testMode)
        {
            Console.WriteLine("[UnityAds] Initialize " + gameId);
            isInitialized = true;
        }

        public static bool IsReady() => isInitialized;
        public static bool IsReady(string placementId) => isInitialized;
        public static void Show() => Show("video", null);

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("[UnityAds] Show " + placementId + ": " + result);
            shown.Add(placementId);
            options?.resultCallback?.Invoke(result);
        }
    }
}
