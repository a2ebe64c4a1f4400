// Stand-ins for the outside SDKs that the game's scripts and SDK pieces name: Facebook's FB,
// SimpleAndroidNotifications' NotificationManager, and the Play services, ads and AppMetrica
// types that nothing calls (bare declarations, so the SDK pieces compile).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    /// <summary>Stand-in for the Facebook SDK: Init only says that it ran.</summary>
    public static class FB
    {
        public static void Init() => Debug.Log("FB.Init");
    }
}

namespace Assets.SimpleAndroidNotifications
{
    /// <summary>Stand-in for the device's notifications: keeps and prints what is scheduled.</summary>
    public static class NotificationManager
    {
        private static readonly List<string> scheduled = new List<string>();

        public static void SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, Enums.NotificationIcon smallIcon)
        {
            scheduled.Add(title);
            Debug.Log($"Notification in {delay.TotalSeconds} s: {title} {message} ({smallIcon})");
        }

        public static void CancelAll()
        {
            scheduled.Clear();
            Debug.Log("Notifications cancelled");
        }
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation
    {
    }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status
    {
    }

    public class PendingResult<R>
    {
    }

    public class GoogleApiClient
    {
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject
    {
    }

    public class PlayerStats
    {
    }
}

public class YandexAppMetricaConfig
{
}

/// <summary>
/// Stand-in for the ad network: Show prints the placement; a rewarded show reports the ad as
/// watched through the callback.
/// </summary>
public class AdShowManager : MonoSingleton<AdShowManager>
{
    public void Show(string placement, Action onWatched = null)
    {
        Debug.Log("Ad: " + placement);
        onWatched?.Invoke();
    }
}
