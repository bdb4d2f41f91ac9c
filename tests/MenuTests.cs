using System.Linq;
using ChartboostSDK;
using GoogleMobileAds.Api;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : World
{
    [Fact]
    public void M1_FirstLaunchShowsOnlyThePlayPointerAndTheInterstitial()
    {
        var m = Menu();
        Assert.True(PlayerPrefs.HasKey("LevelLock") && PlayerPrefs.HasKey("Coins"));
        // After the first menu frame the keys exist with sound on (1), LevelLock 0 and no coins.
        Assert.Equal((1, 0, 0), (Pref("Sound"), Pref("LevelLock"), Pref("Coins")));
        Assert.True(m.playBtnPointer.activeSelf);
        Assert.False(m.settingPointer.activeSelf || m.moreGamesPointer.activeSelf);
        Assert.False(m.Settings.enabled || m.MoreGames.enabled);
        // BtnLevels holds the lock overlays; with LevelLock 0 every one after the first stays
        // shown.
        Assert.All(m.BtnLevels.Skip(1), overlay => Assert.True(overlay.activeSelf));
        // A quarter second in, the play pointer has grown past normal scale but no Chartboost
        // interstitial is out yet; by 2.25 seconds exactly one has been shown.
        Engine.Run(0.25f);
        Assert.True(m.playBtnPointer.transform.localScale.x > 1);
        Assert.Empty(Chartboost.shown);
        Engine.Run(2f);
        Assert.Equal(new[] { "interstitial Default" }, Chartboost.shown);
    }

    [Fact]
    public void M1_LaterLaunchesShowTheSettingsThenTheMoreGamesPointer()
    {
        GameData.setFirstTimeStatus();
        var m = Menu();
        Assert.True(m.Settings.enabled && m.MoreGames.enabled);
        Assert.True(m.settingPointer.activeSelf && !m.playBtnPointer.activeSelf && !m.moreGamesPointer.activeSelf);
        // Each pointer clears once its page is visited, and the reloaded menu shows the next:
        // settings, then more games, then none.
        m.BtnSettings();
        m = Menu();
        Assert.True(!m.settingPointer.activeSelf && m.moreGamesPointer.activeSelf);
        m.moreGames();
        m = Menu();
        Assert.False(m.settingPointer.activeSelf || m.moreGamesPointer.activeSelf);
    }

    [Fact]
    public void M2_PlayGoesToLevel0FirstThenToTheTruckSelection()
    {
        var m = Menu();
        // With FirstTime unset, Play goes to level 0 through the loading scene and stores
        // FirstTime 1; a second Play opens the truck selection instead.
        m.BtnPlay();
        Engine.Frame();
        Assert.Equal("LoadingScene", SceneManager.GetActiveScene().name);
        Assert.Equal((0, 1), (Pref("Level"), Pref("FirstTime")));
        m = Menu();
        m.BtnPlay();
        Assert.True(m.CarSelection.activeSelf && m.TruckSelectionUI.activeSelf && !m.MenuDialog.activeSelf);
    }

    [Fact]
    public void L1_TheLoadingSceneGoesOnToGamePlay()
    {
        Engine.Load("LoadingScene");
        Engine.Frame();
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void M3_TrucksCycleAndTheBoughtTruckIsSelectable()
    {
        var m = Menu();
        // CurrentTruck counts from 1 and Trucks from 0; going back from truck 1 wraps to truck 3,
        // and the right arrow wraps from 3 to 1.
        m.PrevTruck();
        Engine.Frame();
        Assert.Equal(3, Pref("CurrentTruck"));
        Assert.True(m.Trucks[2].activeSelf && !m.Trucks[0].activeSelf);
        Engine.Hold(KeyCode.RightArrow);
        Engine.Frame();
        Engine.Release(KeyCode.RightArrow);
        Engine.Frame();
        Assert.Equal(1, m.TruckNum);
        m.NextTruck();
        // Truck 2 costs 500: with 600 coins Buy shows after a frame, and buying leaves 100 and
        // stores Truck2Lock 1.
        PlayerPrefs.SetInt("Coins", 600);
        Engine.Frame();
        Assert.True(m.BtnBuy.activeSelf);
        m.btnBuy();
        Engine.Frame();
        Assert.Equal((100, 1), (Pref("Coins"), Pref("Truck2Lock")));
        Assert.True(m.BtnSelect.activeSelf && !m.BtnLock.activeSelf && !m.BtnBuy.activeSelf);
        m.CarSelect();
        Assert.True(m.LevelDialog.activeSelf && !m.CarSelection.activeSelf);
        Assert.Equal(1, InterstitialAd.shown);
    }

    [Fact]
    public void M3_TheLockOrBuyButtonFollowsTheCoins()
    {
        var m = Menu();
        // One coin short shows Lock with the price, and the exact price shows Buy and hides it; a
        // frame after each coin change lets Update react.
        foreach (var (truck, price) in new[] { (2, 500), (3, 800) })
        {
            m.TruckNum = truck;
            PlayerPrefs.SetInt("Coins", price - 1);
            Engine.Frame();
            Assert.True(m.BtnLock.activeSelf && !m.BtnBuy.activeSelf && m.txtPrice.enabled);
            Assert.Equal(price.ToString(), m.txtPrice.text);
            PlayerPrefs.SetInt("Coins", price);
            Engine.Frame();
            Assert.True(m.BtnBuy.activeSelf && !m.BtnLock.activeSelf && !m.txtPrice.enabled);
        }
    }

    [Fact]
    public void M4_ALevelCostsOneFuelAndTheLocksFollowLevelLock()
    {
        // With LevelLock 3 the overlays of levels 0 to 3 are hidden and level 4 stays locked.
        PlayerPrefs.SetInt("LevelLock", 3);
        var m = Menu();
        Assert.True(!m.BtnLevels[3].activeSelf && m.BtnLevels[4].activeSelf);
        m.BtnLBack();
        Assert.True(m.MenuDialog.activeSelf && !m.LevelDialog.activeSelf);
        m.BtnLevel(2);
        // Two frames, one per load: menu to LoadingScene, then to GamePlay.
        Engine.Frame();
        Engine.Frame();
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
        Assert.Equal((9, 2), (FuelScript.Fuel, Pref("Level")));
    }

    [Fact]
    public void M5_TheRewardedAdRefillsTheFuelOncePerVisit()
    {
        FuelScript.Fuel = 0;
        var m = Menu();
        m.BtnLevel(1);
        Assert.True(m.RefillDialog.activeSelf);
        // The rewarded ad refills to 10 and closes the dialog; a second refill in the same menu
        // visit adds nothing.
        m.RefillEngery();
        Engine.Frame();
        Assert.Equal(10, FuelScript.Fuel);
        Assert.False(m.RefillDialog.activeSelf);
        FuelScript.Fuel = 0;
        m.RefillEngery();
        Engine.Frame();
        Assert.Equal(0, FuelScript.Fuel);
        m.RefillDialog.SetActive(true);
        m.RefillBack();
        Assert.False(m.RefillDialog.activeSelf);
    }

    [Fact]
    public void M6_SettingsStoreTheControlAndMarkIt()
    {
        var m = Menu();
        m.BtnSettings();
        Assert.True(m.SettingsDialog.activeSelf && !m.MenuDialog.activeSelf);
        Assert.Equal(1, Pref("settingStatus"));
        // Control 0 is buttons, 1 tilt and 2 steering wheel; the chosen value's Ctrls marker is
        // shown.
        m.SteeringCtrl();
        Engine.Frame();
        Assert.Equal(2, Pref("Control"));
        Assert.True(m.Ctrls[2].activeSelf && !m.Ctrls[0].activeSelf && m.MenuDialog.activeSelf);
        m.TiltingCtrl();
        Assert.Equal(1, Pref("Control"));
        m.ButtonsCtrl();
        Assert.Equal(0, Pref("Control"));
        m.BtnSettings();
        m.BtnBack();
        Assert.True(m.MenuDialog.activeSelf && !m.SettingsDialog.activeSelf);
    }

    [Fact]
    public void M7_SoundButtonsMuteTheMenuAndTheSoundManager()
    {
        var m = Menu();
        var manager = GameObject.Find("SoundManager").GetComponent<AudioSource>();
        // SoundOn mutes both the menu's and the SoundManager's AudioSource; SoundOff unmutes both
        // and stores Sound 1.
        m.SoundOn();
        Engine.Frame();
        Assert.True(m.GetComponent<AudioSource>().mute && manager.mute && m.BtnSoundOff.activeSelf);
        m.SoundOff();
        Engine.Frame();
        Assert.False(m.GetComponent<AudioSource>().mute || manager.mute);
        Assert.Equal(1, Pref("Sound"));
    }

    [Fact]
    public void M8_MoreGamesOpensTheMoreAppsPage()
    {
        // Marking both earlier pointers as seen leaves the More Games pointer as the one shown.
        GameData.setFirstTimeStatus();
        GameData.setSettingsStatus();
        var m = Menu();
        m.moreGames();
        Assert.Contains("more apps Default", Chartboost.shown);
        Assert.False(m.moreGamesPointer.activeSelf);
        Assert.Equal(1, Pref("moreGamesStatus"));
    }
}
