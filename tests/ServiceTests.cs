/*
 * Checks AdManager, which outlives scene loads, starts the ad services, shows ads, reports scores
 * and schedules a reminder. It then checks small map and AI helpers built on new GameObjects with
 * no scene loaded. Service results are read from what the stubs record: Advertisement.shown, the
 * Chartboost lists, InterstitialAd.shown, Social.scores and NotificationManager.sent.
 */
using System;
using System.Linq;
using Assets.SimpleAndroidNotifications;
using ChartboostSDK;
using GoogleMobileAds.Api;
using StandIn;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class ServiceTests : World
{
    [Fact]
    public void A1_OneAdManagerStaysAndStartsTheAdServices()
    {
        Engine.Load("MainMenu");
        var ad = Find<AdManager>();
        // With ClearPref set, the first frame deletes all prefs, so the Fuel key is gone; Unity
        // Ads starts and Chartboost caches two items.
        ad.ClearPref = true;
        PlayerPrefs.SetInt("Fuel", 3);
        Engine.Frame();
        Assert.False(PlayerPrefs.HasKey("Fuel"));
        Assert.True(Advertisement.isInitialized);
        Assert.Equal(2, Chartboost.cached.Count);
        Engine.Load("MainMenu");
        Engine.Frame();
        // Reloading the menu keeps the first AdManager, and only one remains in the world.
        Assert.Same(ad, Find<AdManager>());
        Assert.Single(Engine.Objects, go => go.GetComponent<AdManager>() != null);
    }

    [Fact]
    public void A2_AdsShowWhenLoadedOrReady()
    {
        Engine.Load("MainMenu");
        var ad = Find<AdManager>();
        AdManager.reviveVideoWatched = true;
        // Before the first frame no ad is ready: the rewarded call clears reviveVideoWatched, and
        // the plain ad is shown only after two frames.
        ad.ShowUnityRewardedAd();
        Assert.False(AdManager.reviveVideoWatched);
        ad.ShowUnityAds();
        Assert.Empty(Advertisement.shown);
        Engine.Frame();
        Engine.Frame();
        Assert.Equal(new[] { "video" }, Advertisement.shown);
        // A ready rewarded ad plays on placement rewardedVideo and sets the flag; each
        // interstitial call shows one AdMob ad.
        ad.ShowUnityRewardedAd();
        Assert.True(AdManager.reviveVideoWatched);
        Assert.Equal("rewardedVideo", Advertisement.shown.Last());
        ad.ShowInterstial();
        ad.ShowInterstial();
        Assert.Equal(2, InterstitialAd.shown);
        ad.ShowChartboost();
        Assert.Equal(new[] { "interstitial Default" }, Chartboost.shown);
    }

    [Fact]
    public void A3_ScoresGoToTheLeaderboard()
    {
        Engine.Load("MainMenu");
        var ad = Find<AdManager>();
        // Each BtnScore reports a score one higher than the last: 1, then 2.
        ad.BtnScore();
        ad.BtnScore();
        ad.ShowLeaderBoard();
        Assert.Equal(new long[] { 1, 2 }, Social.scores[ad.LB_ID]);
        Assert.Equal(1, Social.leaderboardShown);
    }

    [Fact]
    public void A4_TheReminderIsScheduled()
    {
        Engine.Load("MainMenu");
        // The delay is in seconds: 3600 gives one hour.
        Find<AdManager>().SendNot(3600);
        var (delay, _, message) = Assert.Single(NotificationManager.sent);
        Assert.Equal(TimeSpan.FromHours(1), delay);
        Assert.Equal("Come back! Your Fuel is Full!!!", message);
    }

    [Fact]
    public void X1_TheMapRadiusIsTheSmallerHalfSide()
    {
        var go = new GameObject("InnerMap");
        var rect = go.AddComponent<RectTransform>();
        var map = go.AddComponent<InnerMap>();
        rect.sizeDelta = new Vector2(200, 150);
        // The radius is half of the smaller side: 200 by 150 gives 75, 100 by 150 gives 50.
        Assert.Equal(75f, map.getMapRadius());
        rect.sizeDelta = new Vector2(100, 150);
        Assert.Equal(50f, map.getMapRadius());
    }

    [Fact]
    public void X2_TheArrowTurnsAndTheMarkerGroupHasItsRect()
    {
        var arrow = new GameObject("Arrow");
        arrow.AddComponent<RectTransform>();
        var q = Quaternion.Euler(0, 0, 90);
        arrow.AddComponent<MapArrow>().rotate(q);
        Assert.Equal(q, arrow.transform.rotation);
        var group = new GameObject("Markers").AddComponent<MarkerGroup>();
        // MarkerGroupRect is the group's own RectTransform, though the test never adds one.
        Assert.NotNull(group.MarkerGroupRect);
        Assert.Same(group.GetComponent<RectTransform>(), group.MarkerGroupRect);
    }

    [Fact]
    public void X3_EachBrakeZoneIsDrawnAsARedBox()
    {
        var container = new GameObject("Zones");
        var zones = container.AddComponent<RCC_AIBrakeZonesContainer>();
        for (int i = 0; i < 2; i++)
        {
            var zone = new GameObject("Zone" + i);
            zone.AddComponent<RCC_AIBrakeZone>();
            zone.AddComponent<BoxCollider>().size = new Vector3(4, 2, 10 + i);
            zone.transform.position = new Vector3(i * 5, 0, 0);
            zones.brakeZones.Add(zone.transform);
        }
        // One translucent red cube per zone, drawn in the zone's local space, so its centre is
        // zero and its size is the collider's: 4, 2, 11 for the second.
        container.SendMessage("OnDrawGizmos");
        Assert.Equal(2, Gizmos.cubes.Count);
        var (matrix, color, center, size) = Gizmos.cubes[1];
        Assert.Equal(zones.brakeZones[1].localToWorldMatrix, matrix);
        Assert.Equal(new Color(1, 0, 0, 0.25f), color);
        Assert.Equal((Vector3.zero, new Vector3(4, 2, 11)), (center, size));
    }
}
