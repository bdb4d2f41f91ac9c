// Stand-in for Simple Android Notifications (Assets.SimpleAndroidNotifications): nothing is posted
// to a device; it keeps each notification scheduled with its delay, title and message.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon { Bell }

    public static class NotificationManager
    {
        public static readonly List<(TimeSpan delay, string title, string message)> sent =
            new List<(TimeSpan, string, string)>();

        public static void SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor,
            NotificationIcon smallIcon)
        {
            Console.WriteLine($"[Notification] in {delay.TotalSeconds} s: {title}: {message}");
            sent.Add((delay, title, message));
        }
    }
}
