// Stand-in for the GameAnalytics service (GameAnalyticsSDK): it keeps the design events sent.
using System;
using System.Collections.Generic;

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static readonly List<string> events = new List<string>();

        public static void NewDesignEvent(string eventName)
        {
            Console.WriteLine("[GameAnalytics] " + eventName);
            events.Add(eventName);
        }
    }
}
