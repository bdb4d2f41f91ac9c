/*
 * Checks play in the GamePlay scene. World.Play stores the level index and loads GamePlay, then
 * runs 1.1 seconds so the truck has read its finish points; World.Complete adds onDone, the stops
 * and 3.1 seconds for the end. Levels drives the timer, the dialogs, failing, reviving and leaving
 * the level. The truck, found by the Player tag, carries the ArrowPointer that counts the stops.
 * Level indexes start at 0, while analytics events number levels from 1.
 */
using System.Linq;
using GameAnalyticsSDK;
using StandIn;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class PlayTests : World
{
    static GameObject Truck => GameObject.FindWithTag("Player");

    [Fact]
    public void G1_LevelStartSetsUpTheSavedLevel()
    {
        // Control 2 selects the steering wheel in RCC_Settings and turns the accelerometer off.
        PlayerPrefs.SetInt("Control", 2);
        var l = Play(0);
        var lm = Find<LevelManager>();
        Assert.True(l.Lvls[0].activeSelf);
        Assert.All(l.Lvls.Skip(1), level => Assert.False(level.activeSelf));
        Assert.Equal(130f, l.Timer);
        Assert.Equal(lm.instructions, l.instructions.text);
        Assert.Equal(new[] { "Level1 : Started" }, GameAnalytics.events);
        Assert.True(RCC_Settings.Instance.useSteeringWheelForSteering && !RCC_Settings.Instance.useAccelerometerForSteering);
        Assert.Equal(lm.InstPoint.position, Truck.transform.position);
        Assert.Equal(lm.bikePos.position, GameObject.FindWithTag("TankerObj").transform.position);
        Assert.False(l.backtanker.activeSelf);
        // Level index 2 has a 300 second timer and shows backtanker, which level 0 hides.
        Assert.Equal(300f, Play(2).Timer);
        Assert.Contains("Level3 : Started", GameAnalytics.events);
        Assert.True(Find<Levels>().backtanker.activeSelf);
    }

    [Fact]
    public void G2_DoneStartsTheCountdownShownAsMinutesAndSeconds()
    {
        var l = Play(0);
        Engine.Run(1f);
        // The countdown waits for onDone; after it, 65.5 minus a 0.1 second frame leaves 65.4,
        // shown as 01:05 with the fraction dropped.
        Assert.Equal(130f, l.Timer);
        l.onDone();
        Assert.True(l.GamePlay.activeSelf && !l.missionDetailBox.activeSelf);
        l.Timer = 65.5f;
        Engine.Frame(0.1f);
        Assert.Equal("01:05", l.TxtTimer.text);
    }

    [Fact]
    public void G3_EachStopFillsTheBarAndOpensTheNextSpot()
    {
        var l = Play(1);
        l.onDone();
        var lm = Find<LevelManager>();
        var arrow = Find<ArrowPointer>();
        var image = arrow.loadingBar.transform.FindChild("Image").GetComponent<UnityEngine.UI.Image>();
        var spot = lm.finishPoint[2].GetComponent<Collider>();
        // Fifty stays with no frame between fill the bar past 0.4; leaving the spot empties and
        // hides it.
        for (int i = 0; i < 50; i++) Truck.SendMessage("OnTriggerStay", spot);
        Assert.True(arrow.loadingBar.gameObject.activeSelf && image.fillAmount > 0.4f);
        Truck.SendMessage("OnTriggerExit", spot);
        Assert.Equal(0f, image.fillAmount);
        Assert.False(arrow.loadingBar.gameObject.activeSelf);
        Deliver();
        Assert.Equal(2, arrow.CheckPoint);
        // A counted stop moves CheckPoint to 2 and freezes the truck's position; the next spot
        // needs its own wait, so one stay barely fills the bar.
        Assert.Equal(RigidbodyConstraints.FreezePosition, Truck.GetComponent<Rigidbody>().constraints);
        Truck.SendMessage("OnTriggerStay", lm.finishPoint[1].GetComponent<Collider>());
        Assert.True(arrow.CheckPoint == 2 && image.fillAmount < 0.1f);
        Assert.True(lm.finishPoint[1].gameObject.activeSelf && !lm.finishPoint[2].gameObject.activeSelf);
        // After the first stop the bike part starts: platform, park point, bike camera and sound,
        // and the bike buttons with their pointer.
        Assert.True(lm.bikePlatform.gameObject.activeSelf && lm.bikeParkPoint.gameObject.activeSelf);
        Assert.True(GameObject.FindWithTag("bikeCam").GetComponent<Camera>().enabled && l.bikeSound.isPlaying);
        Assert.True(l.bikeFwdBtn.activeSelf && l.bikeBwdBtn.activeSelf && arrow.bikeFwdPointer.activeSelf);
        // Two more stops make three for this level; Camera1 comes back and the complete dialog
        // follows within 3.1 seconds.
        Deliver(2);
        Assert.True(Truck.transform.parent.FindChild("Camera1").gameObject.activeSelf);
        Engine.Run(3.1f);
        Assert.True(l.LCDialog.activeSelf);
    }

    [Fact]
    public void G4_LevelCompletePaysAndUnlocksTheNextLevel()
    {
        var l = Complete(3);
        Assert.Contains("Level4 : Completed", GameAnalytics.events);
        // Finishing index 3 raises LevelLock to 4 and pays 400 coins; the Facebook ring shows
        // because its page has not been visited.
        Assert.Equal((4, 400), (Pref("LevelLock"), Pref("Coins")));
        Assert.True(l.LCDialog.activeSelf && l.levelCompleteSound.isPlaying && l.nxtBtn.activeSelf);
        Assert.True(l.fbRing.activeSelf && !l.twitterRing.activeSelf);
        Assert.True(l.rateDialog.activeSelf && l.img.activeSelf);
    }

    [Fact]
    public void G4_LevelLockIsNeverLoweredNorRaisedPast10()
    {
        PlayerPrefs.SetInt("LevelLock", 5);
        // A lower level leaves LevelLock at 5, and index 9 lifts it to 10 with no Next button.
        Complete(1);
        Assert.Equal(5, Pref("LevelLock"));
        GameData.setFbStatus();
        var l = Complete(9);
        Assert.Equal(10, Pref("LevelLock"));
        Assert.False(l.nxtBtn.activeSelf);
        // With the Facebook status set, the Twitter ring shows instead, and here the rate dialog
        // appears only a second later.
        Assert.True(l.twitterRing.activeSelf && !l.fbRing.activeSelf);
        Assert.False(l.rateDialog.activeSelf);
        Engine.Run(1f);
        Assert.True(l.rateDialog.activeSelf);
        Complete(10);
        Assert.Equal(10, Pref("LevelLock"));
    }

    [Fact]
    public void G5_RunningOutOfTimeFailsTheLevelOnce()
    {
        var l = Play(0);
        l.onDone();
        l.Timer = 0.05f;
        // Over a second of frames after time runs out, the level fails once: one Failed event and
        // the truck held with FreezePositionZ.
        Engine.Run(1f);
        Assert.True(l.GODialog.activeSelf && l.levelFailedSound.isPlaying && !l.GamePlay.activeSelf);
        Assert.Equal(RigidbodyConstraints.FreezePositionZ, Truck.GetComponent<Rigidbody>().constraints);
        Assert.Single(GameAnalytics.events, "Level1 : Failed");
    }

    [Fact]
    public void G6_ReviveGivesTheFullTimeBackAfterTheRewardedAd()
    {
        var l = Play(4);
        l.onDone();
        l.Timer = 0.01f;
        Engine.Frame();
        // Uninitialised ads or a skipped ad leave the level failed; only a finished ad gives back
        // 160 seconds and unfreezes the truck.
        Advertisement.isInitialized = false;
        l.BtnRevive();
        Engine.Frame();
        Assert.True(l.GODialog.activeSelf);
        Advertisement.isInitialized = true;
        Advertisement.result = ShowResult.Skipped;
        l.BtnRevive();
        Engine.Frame();
        Assert.True(l.GODialog.activeSelf && l.LF);
        Advertisement.result = ShowResult.Finished;
        l.BtnRevive();
        Engine.Frame();
        // Compared to one decimal place, since a frame may already have run.
        Assert.Equal(160f, l.Timer, 1);
        Assert.True(!l.GODialog.activeSelf && l.GamePlay.activeSelf && !l.LF);
        Assert.Equal(RigidbodyConstraints.None, Truck.GetComponent<Rigidbody>().constraints);
    }

    [Fact]
    public void G7_PauseFreezesTheTruckAndResumeUndoesIt()
    {
        var l = Play(0);
        l.onDone();
        l.BtnPause();
        // While paused the timer stays the same for a whole second and the truck is FreezeAll.
        float left = l.Timer;
        Engine.Run(1f);
        Assert.Equal(left, l.Timer);
        Assert.Equal(RigidbodyConstraints.FreezeAll, Truck.GetComponent<Rigidbody>().constraints);
        Assert.True(l.PauseDialog.activeSelf && !l.GamePlay.activeSelf);
        l.BtnResume();
        Assert.Equal(RigidbodyConstraints.None, Truck.GetComponent<Rigidbody>().constraints);
        Assert.True(!l.PauseDialog.activeSelf && l.GamePlay.activeSelf && !l.Paused);
    }

    [Fact]
    public void G8_RetryMenuAndNextLeaveTheLevel()
    {
        var l = Play(1);
        var sound = GameObject.Find("SoundManager").GetComponent<AudioSource>();
        sound.enabled = false;
        // Retry re-enables the SoundManager's AudioSource at once; 0.1 seconds later the old
        // Levels is destroyed and a new one runs.
        l.BtnRetry();
        Assert.True(sound.enabled);
        Engine.Run(0.1f);
        Assert.True(l == null && Find<Levels>() != null);
        Assert.Equal(9, FuelScript.Fuel);
        Find<Levels>().BtnNext();
        Engine.Run(0.1f);
        // Retry and Next each spend one fuel, 10 to 9 to 8, and Next stores the following level;
        // leaving three times shows three Unity ads.
        Assert.Equal((8, 2), (FuelScript.Fuel, Pref("Level")));
        Find<Levels>().BtnMenu();
        Engine.Frame();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.Equal(3, Advertisement.shown.Count);
    }

    [Fact]
    public void G8_WithoutFuelRetryGoesToTheMenuAndNextDoesNothing()
    {
        FuelScript.Fuel = 0;
        var l = Play(1);
        // Without fuel Next keeps the same level and Levels object, while Retry goes to the menu.
        l.BtnNext();
        Engine.Frame();
        Assert.True(l && Pref("Level") == 1);
        l.BtnRetry();
        Engine.Frame();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void G9_RatingPaysOnceAndTheDialogCloses()
    {
        var l = Play(3);
        l.rateDialog.SetActive(true);
        // Each Yes opens the store page, but the 50 coins are paid only once.
        l.onRateUsYes();
        l.onRateUsYes();
        Assert.Equal(2, Application.openedURLs.Count(u => u == "market://details?id=com.example.tankersimulator"));
        Assert.Equal(50, Pref("Coins"));
        Assert.False(l.rateDialog.activeSelf || l.img.activeSelf);
        l.rateDialog.SetActive(true);
        l.onRateUsNo();
        Assert.False(l.rateDialog.activeSelf);
        l.rateDialog.SetActive(true);
        l.onRateUsLater();
        Assert.False(l.rateDialog.activeSelf);
    }

    [Fact]
    public void G10_SocialPagesPayOnceEachTwitterOnlyAfterFacebook()
    {
        var l = Play(0);
        // Twitter pays nothing before Facebook, yet every call opens a page: five URLs and 50
        // coins in all.
        l.Twiter();
        Assert.Equal(0, Pref("Coins"));
        l.FB();
        l.FB();
        l.Twiter();
        l.Twiter();
        Assert.Equal(50, Pref("Coins"));
        Assert.Equal(5, Application.openedURLs.Count);
        Assert.False(l.fbRing.activeSelf || l.twitterRing.activeSelf);
        PlayerPrefs.DeleteAll();
        // After the prefs are wiped, the back methods store both statuses as 1 without paying.
        l.fbBack();
        l.twitterBack();
        Assert.Equal((1, 1, 0), (Pref("fbStatus"), Pref("twitterStatus"), Pref("Coins")));
    }

    [Fact]
    public void G11_BikeButtonsMoveTheBike()
    {
        var l = Play(0);
        l.bikeFwd(2f);
        l.bikeBwd(0.5f);
        // The bike starts at the origin here; 2 forward and 0.5 back leave it at z 1.5.
        Assert.Equal(new Vector3(0, 0, 1.5f), l.bike.transform.position);
    }

    [Fact]
    public void G12_TheExcavatorTurnsThenDrops()
    {
        var l = Play(2);
        l.StartCoroutine(l.RototeExc());
        var rotate = l.Escavtor[2].GetComponent<Rotate>();
        // The excavator's Rotate stays off until about 3 seconds; the Drop flag follows about a
        // second later.
        Engine.Run(2.9f);
        Assert.False(rotate.enabled);
        Engine.Run(0.2f);
        Assert.True(rotate.enabled && !l.EscavatorAnim[2].GetBool("Drop"));
        Engine.Run(1f);
        Assert.NotEqual(Quaternion.identity, l.Escavtor[2].rotation);
        Assert.True(l.EscavatorAnim[2].GetBool("Drop"));
    }

    [Fact]
    public void G13_ReleasingRReloadsTheScene()
    {
        var l = Play(0);
        // Holding R does nothing; on release the scene reloads as build index 2 with a new Levels.
        Engine.Hold(KeyCode.R);
        Engine.Frame();
        Assert.True(l);
        Engine.Release(KeyCode.R);
        Engine.Frame();
        Assert.True(l == null && Find<Levels>() != null);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }
}
