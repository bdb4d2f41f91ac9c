// The scenes the game loads, built in code in place of Unity's scene files: each builder creates the
// scene's GameObjects and sets the scripts' public fields as the scene would. Blank objects stand for art.
using StandIn;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Sets how many level objects GamePlay builds and the length of the Lvls, Escavtor and
    /// EscavatorAnim arrays, so index i of each array belongs to the object named "Level" + i.
    /// </summary>
    public const int LevelCount = 16;

    /// <summary>Registers the builders in build order.</summary>
    public static void Register()
    {
        // The order fixes each scene's build index: MainMenu is 0, LoadingScene is 1 and GamePlay
        // is 2. Engine.SceneIndex finds these indexes by name, and Engine's scene load uses them
        // to pick the builder.
        Engine.AddScene("MainMenu", MainMenu);
        // The scene holds one object whose Start loads GamePlay, so the game passes through it on
        // its first frame.
        Engine.AddScene("LoadingScene", () => new GameObject("Loading").AddComponent<LoadingScene>());
        Engine.AddScene("GamePlay", GamePlay);
    }

    /// <summary>
    /// The parent is set before the active flag. An object counts as active only if every parent is
    /// active too, so an active object under an inactive parent stays hidden from Find, FindWithTag
    /// and the frame loop. Components added to an object made inactive here get no Awake when they
    /// are added.
    /// </summary>
    static GameObject Make(string name, bool active = true, Transform parent = null)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Names count from zero, so Many("Truck", 3) gives Truck0, Truck1 and Truck2, all inactive
    /// unless active is passed.
    /// </summary>
    static GameObject[] Many(string name, int count, bool active = false)
    {
        var all = new GameObject[count];
        for (int i = 0; i < count; i++) all[i] = Make(name + i, active);
        return all;
    }

    static Text MakeText(string name) => Make(name).AddComponent<Text>();

    static AudioSource MakeSound(string name) => Make(name).AddComponent<AudioSource>();

    static void MainMenu()
    {
        // The AdManager keeps itself across scene loads; its Awake removes the copies made later.
        var ad = Make("AdManager").AddComponent<AdManager>();
        ad.BannerID = "banner-id";
        ad.InterstialID = "interstitial-id";
        ad.UnityAdID = "unity-ads-id";
        ad.LB_ID = "leaderboard-id";
        MakeSound("SoundManager");
        var go = Make("MainMenu");
        go.AddComponent<AudioSource>();
        var m = go.AddComponent<MainMenu>();
        // Only MenuDialog starts active. Program's Step lists the active objects whose names end
        // in Dialog, so renaming these objects changes what it prints.
        m.MenuDialog = Make("MenuDialog");
        m.LevelDialog = Make("LevelDialog", false);
        m.SettingsDialog = Make("SettingsDialog", false);
        m.RefillDialog = Make("RefillDialog", false);
        m.BtnSoundOn = Make("BtnSoundOn");
        m.BtnSoundOff = Make("BtnSoundOff");
        m.CarSelection = Make("CarSelection", false);
        m.TruckSelectionUI = Make("TruckSelectionUI", false);
        m.BtnLock = Make("BtnLock");
        m.BtnSelect = Make("BtnSelect");
        m.BtnBuy = Make("BtnBuy", false);
        m.BtnClick = new AudioClip { name = "BtnClick" };
        // Ten active overlays are made, LevelLockOverlay0 to LevelLockOverlay9, while Ctrls and
        // Trucks get three inactive objects each.
        m.BtnLevels = Many("LevelLockOverlay", 10, true);
        m.Ctrls = Many("CtrlMark", 3);
        m.Trucks = Many("Truck", 3);
        m.TruckNum = 1;
        m.txtCoins = MakeText("TxtCoins");
        m.txtPrice = MakeText("TxtPrice");
        m.playBtnPointer = Make("PlayPointer", false);
        m.settingPointer = Make("SettingsPointer", false);
        m.moreGamesPointer = Make("MoreGamesPointer", false);
        m.Settings = Make("BtnSettings").AddComponent<Button>();
        m.MoreGames = Make("BtnMoreGames").AddComponent<Button>();
    }

    static void GamePlay()
    {
        MakeSound("SoundManager");
        // Levels comes first, so that its Start deactivates the other levels before their
        // LevelManagers start.
        var l = Make("Levels").AddComponent<Levels>();
        l.instructions = MakeText("Instructions");
        l.TxtTimer = MakeText("TxtTimer");
        l.bikeSound = MakeSound("BikeSound");
        l.levelCompleteSound = MakeSound("LevelCompleteSound");
        l.levelFailedSound = MakeSound("LevelFailedSound");
        l.LCSound = new AudioClip { name = "LCSound" };
        l.PauseDialog = Make("PauseDialog", false);
        l.LCDialog = Make("LCDialog", false);
        l.GODialog = Make("GODialog", false);
        l.GamePlay = Make("GamePlayControls", false);
        l.missionDetailBox = Make("MissionDetailBox");
        l.BusCam = Make("BusCam");
        l.nxtBtn = Make("BtnNext");
        l.bikeFwdBtn = Make("BikeFwdBtn", false);
        l.bikeBwdBtn = Make("BikeBwdBtn", false);
        l.backtanker = Make("BackTanker");
        l.rateDialog = Make("RateDialog", false);
        l.img = Make("RateCoinHint", false);
        l.getCoins = Make("RateGetCoins", false);
        l.fbCoins = Make("FbCoins", false);
        l.twitterCoins = Make("TwitterCoins", false);
        l.fbRing = Make("FbRing", false);
        l.twitterRing = Make("TwitterRing", false);
        l.bike = Make("Bike");
        // The loop below fills all three arrays at the same index as the level each entry belongs
        // to.
        l.Lvls = new GameObject[LevelCount];
        l.Escavtor = new Transform[LevelCount];
        l.EscavatorAnim = new Animator[LevelCount];
        for (int i = 0; i < LevelCount; i++)
        {
            var level = l.Lvls[i] = Make("Level" + i);
            var lm = level.AddComponent<LevelManager>();
            lm.instructions = "Level " + (i + 1) + ": deliver the oil to every stop before the time runs out.";
            // Level 0 gets one finish point, and every other level gets three.
            lm.hasSingleFinishPoint = i == 0;
            lm.finishPoint = new Transform[i == 0 ? 1 : 3];
            for (int j = 0; j < lm.finishPoint.Length; j++)
            {
                // Only the last finish point starts active (Finish2 when there are three). Each
                // point is a child of its level, so FindWithTag("Finish") in Program's Deliver
                // finds just the open spot of whichever level is active.
                var finish = Make("Finish" + j, j == lm.finishPoint.Length - 1, level.transform);
                finish.tag = "Finish";
                finish.AddComponent<BoxCollider>();
                lm.finishPoint[j] = finish.transform;
            }
            lm.InstPoint = Make("TruckSpawn", true, level.transform).transform;
            // Levels sit 100 units apart on x: for level 3 the truck spawn is at (350, 0, 0) and
            // the tanker spawn at (300, 0, -10).
            lm.InstPoint.position = new Vector3(i * 100 + 50, 0, 0);
            lm.bikePos = Make("TankerSpawn", true, level.transform).transform;
            lm.bikePos.position = new Vector3(i * 100, 0, -10);
            lm.bikePlatform = Make("BikePlatform", false, level.transform).transform;
            lm.bikeParkPoint = Make("BikeParkPoint", false, level.transform).transform;
            var excavator = Make("Excavator", true, level.transform);
            // While disabled, the Rotate gets no Update, so the excavator stays still until
            // something enables it.
            excavator.AddComponent<Rotate>().enabled = false;
            l.EscavatorAnim[i] = excavator.AddComponent<Animator>();
            l.Escavtor[i] = excavator.transform;
        }

        // The truck is a child of the rig, so it counts as active only while the rig is. Program
        // finds it by its Player tag.
        var rig = Make("TruckRig");
        var truck = Make("Truck", true, rig.transform);
        truck.tag = "Player";
        truck.AddComponent<Rigidbody>();
        truck.AddComponent<NavMeshAgent>().enabled = false;
        var arrow = truck.AddComponent<ArrowPointer>();
        // The child named Image is created active, but under the inactive bar it counts as
        // inactive until the bar is turned on.
        var bar = Make("LoadingBar", false);
        arrow.loadingBar = bar.AddComponent<Image>();
        Make("Image", true, bar.transform).AddComponent<Image>();
        arrow.bikeFwdPointer = Make("BikeFwdPointer", false);
        arrow.bikeTutorialText = Make("BikeTutorialText", false);
        Make("Camera1", false, rig.transform);

        // Tag lookups only see active objects, so these objects can be found by their tags only
        // while they stay active.
        Make("Tanker").tag = "TankerObj";
        Make("Park").tag = "Park";
        var bikeCam = Make("BikeCam");
        bikeCam.tag = "bikeCam";
        bikeCam.AddComponent<Camera>().enabled = false;
        Make("Listener").AddComponent<AudioListener>();
        Make("ResetScene").AddComponent<RCCResetScene>();
    }
}
