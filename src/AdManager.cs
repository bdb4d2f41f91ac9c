/*
 * Keeps one persistent object alive across scenes that routes game calls to AdMob, Unity Ads and
 * Chartboost, the platform leaderboard and local Android notifications. Start optionally wipes
 * saved preferences, initializes Unity Ads in test mode, loads the first AdMob interstitial and
 * caches Chartboost content. Showing an AdMob interstitial immediately requests the next one.
 * Rewarded video results reach the game through the static reviveVideoWatched flag instead of a
 * callback.
 */
using Assets.SimpleAndroidNotifications;
using ChartboostSDK;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using System;
using GoogleMobileAds.Api;

public class AdManager : MonoBehaviour {
    public bool ClearPref;

    public string BannerID, InterstialID, UnityAdID, LB_ID;
    public int Score;
    private static AdManager _instance;

    public static bool reviveVideoWatched=false;

    InterstitialAd interstitial;
    private void Awake()
    {
        // The first instance to wake becomes the shared one, and any later copy, such as one in a
        // reloaded scene, destroys its own object.
        if (!_instance)
        {
            _instance = this;
        }
        else
            Destroy(gameObject);
        DontDestroyOnLoad(gameObject);
    }

    private void Start()
    {
        if (ClearPref)
        {
            // Wipes every saved PlayerPrefs value when ClearPref is ticked in the inspector.
            PlayerPrefs.DeleteAll();
        }

        Advertisement.Initialize(UnityAdID, true);

        RequestInterstitial();

        // Caching ahead lets ShowChartboost and getMoreGames display content without waiting for a
        // download.
        Chartboost.cacheInterstitial(CBLocation.Default);
        Chartboost.cacheMoreApps(CBLocation.Default);
    }
    public void getMoreGames()
    {
        Chartboost.showMoreApps(CBLocation.Default);
        Debug.LogError("MoreClicked");
        GameData.setMoreGamesStatus();
        FindObjectOfType<MainMenu>().moreGamesPointer.SetActive(false);
        // Re-caches so that the next More Games press has content ready.
        Chartboost.cacheMoreApps(CBLocation.Default);
    }
    void RequestInterstitial()
    {
        AdRequest Request = new AdRequest.Builder().Build();
        interstitial = new InterstitialAd(InterstialID);
        interstitial.LoadAd(Request);
    }

    public void ShowInterstial()
    {
        // If no interstitial has finished loading, the call does nothing and sends no new request.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            RequestInterstitial();
        }
    }

  

    public void BtnScore()
    {
        this.Score++;

        // Score counts button presses in this session and is reported to LB_ID, and the success
        // result is ignored.
        Social.ReportScore(
              Score, LB_ID,
            success =>
            {
            }
               );

    }
    public void ShowLeaderBoard()
    {
        Social.ShowLeaderboardUI();
    }

    public void ShowChartboost()
    {
        Chartboost.showInterstitial(CBLocation.Default);
    }

    public void ShowUnityAds()
    {
       
        StartCoroutine(ShowAdWhenReady());
    }

    public void SendNot(int Timing)
    {
        // Timing is in seconds, so SendNot(3600) schedules the reminder one hour ahead.
        NotificationManager.SendWithAppIcon(TimeSpan.FromSeconds(Timing), "Oil Tanker Truck Simulator 3D", "Come back! Your Fuel is Full!!!",
                   new Color(0, 0.6f, 1), NotificationIcon.Bell);
    }

    public void ShowUnityRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            // reviveVideoWatched becomes true only when HandleShowResult gets a finished video.
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);

            Debug.LogError("ShowRewardedAd");
        }
        else 
        {
            // Clears the reward when no video is ready, so a true left from an earlier revive is
            // not reused.
            reviveVideoWatched = false;
        }
    }

    static System.Action<bool> hh;
    private static void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                reviveVideoWatched = true;
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
    IEnumerator ShowAdWhenReady()
    {
        // Polls once per frame until the default placement is ready, with no timeout.
        while (!Advertisement.IsReady())
            yield return null;

        Advertisement.Show();
    }


 
}
