/*
 * Runs one gameplay session: on start it enables the level object matching the saved Level index
 * and sets that level's countdown, which only runs after onDone. Each frame Update counts down,
 * fails the level when time runs out, and treats the ArrowPointer's CheckPoint reaching zero as
 * completion, unlocking the next level. Pause, resume, retry, next and menu buttons share the
 * Paused, LC and LF flags, and a revive goes through only once AdManager's static
 * reviveVideoWatched flag is set. The Dialog coroutine, rate prompt and social buttons grant coins
 * through PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GameAnalyticsSDK;

public class Levels : MonoBehaviour
{
    public Text instructions;

    /// <summary>
    /// Static because the instance field initializer below reads it, and instance initializers may
    /// only use static members.
    /// </summary>
    private static string packageName = "com.example.tankersimulator";
    private string urlString = "market://details?id="+packageName;
    public bool SoundPlayed = true;

    public AudioSource bikeSound;

    public GameObject[] Lvls;

    public float Timer;
    public Text TxtTimer;
    public GameObject PauseDialog;
    public GameObject LCDialog;
    public GameObject GODialog;
    public GameObject GamePlay;
    public bool Paused;
    public bool LC;
    public bool Revive;
    public bool LF;
    public AdManager AD;
    public AudioListener SoundListner;
    private int flag;
    public GameObject BusCam;
    public GameObject CurrentCam;
    public GameObject[] Cam;
    public AudioClip LCSound;
    public Animator[] EscavatorAnim;
    public Transform[] Escavtor;
    public Transform Player, FinishPoint, ParkPoint, Zebra, Bear, BearPoint,
        ZebraPoint, Hippopotamus, HippopotamusPoint, Cow, CowPoint;
    public GameObject nxtBtn;
    public GameObject bikeFwdBtn;
    public GameObject bikeBwdBtn;
    public GameObject backtanker;
    public bool check;
    /// <summary>
    /// Stays false until onDone, so the countdown does not start while the mission details box is
    /// showing.
    /// </summary>
    public bool donePressed;

    //PopUps
    public GameObject missionDetailBox;
    public GameObject rateDialog;
    public GameObject img;
    public GameObject getCoins;
    public GameObject fbCoins;
    public GameObject twitterCoins;
    public GameObject fbRing;
    public GameObject twitterRing;
    public AudioSource levelCompleteSound;
    public AudioSource levelFailedSound;

	public GameObject bike;
    void Start()
    {
        StartCoroutine(wait());
        donePressed = false;
        SoundListner =   FindObjectOfType<AudioListener>();
        Player = GameObject.FindWithTag("Player").GetComponent<Transform>();

        if (!LC)
        {
            Time.timeScale = 1f;
        }

        AD = FindObjectOfType<AdManager>();

        // Only the object at the saved Level index is left active; an index past the end of Lvls
        // leaves all of them off.
        for (int i = 0; i < Lvls.Length; i++)
        {
            if (i == PlayerPrefs.GetInt("Level"))
            {
                Lvls[i].SetActive(true);
            }
            else
            {
                Lvls[i].SetActive(false);
            }
        }

        // Countdown length in seconds per level index; an index outside 0 to 15 keeps the
        // inspector value of Timer. The same table is repeated in Update for revives, so the two
        // must be changed together.
        switch (PlayerPrefs.GetInt("Level"))
        {
            case 0:
                Timer = 130f;
                break;
            case 1:
                Timer = 300f;
                break;
            case 2:
                Timer = 300f;
                break;
            case 3:
                Timer = 120f;
                break;
            case 4:
                Timer = 160f;
                break;
            case 5:
                Timer = 60f;
                break;
            case 6:
                Timer = 60f;
                break;
            case 7:
                Timer = 60f;
                break;
            case 8:
                Timer = 300f;
                break;
            case 9:
                Timer = 300f;
                break;
            case 10:
                Timer = 300f;
                break;
            case 11:
                Timer = 240f;
                break;
            case 12:
                Timer = 260f;
                break;
            case 13:
                Timer = 280f;
                break;
            case 14:
                Timer = 300f;
                break;
            case 15:
                Timer = 320f;
                break;
        }
		// The event name uses a 1-based level number, e.g. saved Level 4 gives "Level5 : Started";
		// the failed and completed events follow the same pattern.
		GameAnalytics.NewDesignEvent("Level" + (PlayerPrefs.GetInt("Level") + 1)+ " : Started");
			
    }
    void Update()
    {
        // Level 0 hides backtanker every frame, so enabling it elsewhere during that level has no
        // lasting effect.
        if(PlayerPrefs.GetInt("Level")==0)//hide
        {
            backtanker.SetActive(false);
        }
        // Finish and park points are looked up by tag while still null; an object with each tag
        // must exist, since GetComponent is called on the result.
        if (FinishPoint == null)
        {
            FinishPoint = GameObject.FindWithTag("Finish").GetComponent<Transform>();
        }
        if (ParkPoint == null)
        {
            ParkPoint = GameObject.FindWithTag("Park").GetComponent<Transform>();
        }
        if (!LC && !LF && !Paused && donePressed)
        {
            Timer -= Time.deltaTime;
            // Converts to hundredths of a second and splits into minutes and seconds. Example:
            // Timer 130.57 gives t 13057, minutes 2, seconds 1057 / 100 = 10, shown as 02:10;
            // fractions of a second are dropped.
            int t = (int)(Timer * 100f);



            int minutes = t / 6000;
            int seconds = (t % 6000) / 100;

            TxtTimer.text = string.Format("{0:00}:{1:00}", minutes, seconds);


        }

        if (LC)
        {
            // While LC is set the player's rigidbody is frozen on Z every frame.
            GameObject.FindWithTag("Player").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ;

            if (FindObjectOfType<LevelManager>().hasSingleFinishPoint)
            {

            }
        }

        // The failure branch runs once: LF guards it, the countdown above stops because of LF, and
        // Timer is pinned at -0.1 so it stays below zero until a revive resets it.
        if (Timer < 0 && !LF)
        {
            LF = true;
            GameObject.FindWithTag("Player").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ;
            Debug.LogError("Level Failed");
            Timer = -0.1f;
            GamePlay.SetActive(false);

            if (LF) {
                GODialog.SetActive(true);
                levelFailedSound.Play();
                
            }
            // Dialog waits three seconds and only acts when LC is set.
            StartCoroutine(Dialog());
			GameAnalytics.NewDesignEvent("Level" + (PlayerPrefs.GetInt("Level") + 1)+ " : Failed");
				
        }

        // Completion is driven by ArrowPointer: CheckPoint equal to zero while play is running
        // ends the level, and the LC guard makes the branch fire once per completion.
        if (FindObjectOfType<ArrowPointer>() != null)
        {
            if (FindObjectOfType<ArrowPointer>().CheckPoint == 0 && !LF && !Paused && !LC)
            {
                LC = true;
                BusCam.SetActive(false);
                GameObject.FindWithTag("Player").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ;
                GamePlay.SetActive(false);
                if (flag == 0)
                {
                    flag = 1;
                }
                GameAnalytics.NewDesignEvent("Level" + (PlayerPrefs.GetInt("Level") + 1)+ " : Completed");
                // LevelLock only rises, and only for saved Level below 10. Example: Level 4 with
                // LevelLock 3 stores 5; replaying Level 2 afterwards leaves 5 untouched.
                if (PlayerPrefs.GetInt("LevelLock") < PlayerPrefs.GetInt("Level") + 1 && PlayerPrefs.GetInt("Level") < 10)
                {
                    PlayerPrefs.SetInt("LevelLock", PlayerPrefs.GetInt("Level") + 1);
                }
                // Level 9 hides the next button, in line with the unlock cap above.
                if (PlayerPrefs.GetInt("Level") == 9)
                {
                    nxtBtn.SetActive(false);
                }
            }
            else if (FindObjectOfType<ArrowPointer>().CheckPoint == FindObjectOfType<ArrowPointer>().finishPoint.Length-1
                &&!LF && !Paused && !LC && !check)
            {
                // Reached when CheckPoint is on the last index of finishPoint; check keeps this
                // from running again, so the gameplay UI is hidden once.
                Debug.LogError("GamePlay false"); 
                GamePlay.SetActive(false);
                check = true;
            }
        }
        else
        {
        if (Paused && !LC && !LF)
        {

        }
        else if (Paused)
        {
            if (!LC && !LF && !Paused)
            {
                GamePlay.SetActive(true);
                LCDialog.SetActive(false);
                PauseDialog.SetActive(false);
                LCDialog.SetActive(true);
            }
        }
        }
        // Revive waits for the rewarded-ad flag from AdManager. It restores the full time for the
        // level, frees the truck and clears both flags, so one ad gives one revive.
        if (Revive && AdManager.reviveVideoWatched)
        {
            // Must match the Start table; levels outside 0 to 15 keep the current Timer value.
            switch (PlayerPrefs.GetInt("Level"))
            {
                case 0:
                    Timer = 130f;
                    break;
                case 1:
                    Timer = 300f;
                    break;
                case 2:
                    Timer = 300f;
                    break;
                case 3:
                    Timer = 120f;
                    break;
                case 4:
                    Timer = 160f;
                    break;
                case 5:
                    Timer = 60f;
                    break;
                case 6:
                    Timer = 60f;
                    break;
                case 7:
                    Timer = 60f;
                    break;
                case 8:
                    Timer = 300f;
                    break;
                case 9:
                    Timer = 300f;
                    break;
                case 10:
                    Timer = 300f;
                    break;
                case 11:
                    Timer = 240f;
                    break;
                case 12:
                    Timer = 260f;
                    break;
                case 13:
                    Timer = 280f;
                    break;
                case 14:
                    Timer = 300f;
                    break;
                case 15:
                    Timer = 320f;
                    break;
            }
            GODialog.SetActive(false);
            Revive = false;
            AdManager.reviveVideoWatched = false;
            LF = false;
            // Clearing constraints to None undoes the Z freeze applied by the failure branch.
            GameObject.FindWithTag("Player").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            GamePlay.SetActive(true);
        }
    }
    /// <summary>
    /// Waits a hundredth of a second so the LevelManager lookup runs after Start has switched the
    /// level objects; FindObjectOfType only returns objects on active GameObjects.
    /// </summary>
    IEnumerator wait()
    {

        yield return new WaitForSeconds(0.01f);
        instructions.text = FindObjectOfType<LevelManager>().instructions;
    }

    /// <summary>
    /// Closes the mission box and starts the countdown by setting donePressed.
    /// </summary>
    public void onDone()
    {
        missionDetailBox.SetActive(false);
        GamePlay.SetActive(true);
        donePressed = true;
    }

    /// <summary>
    /// Only marks the request; Update applies the revive once AdManager reports the rewarded video
    /// as watched.
    /// </summary>
    public void BtnRevive()
    {
        AD.ShowUnityRewardedAd();
        Revive = true;
    }
    /// <summary>
    /// FreezeAll stops the player's rigidbody without changing Time.timeScale; BtnResume undoes it
    /// with None.
    /// </summary>
    public void BtnPause()
    {
        Paused = true;
        GameObject.FindWithTag("Player").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        GamePlay.SetActive(false);
        PauseDialog.SetActive(true);
    }

    /// <summary>
    /// Each retry costs one unit of FuelScript.Fuel and reloads the current scene; with no fuel
    /// left it falls back to the main menu.
    /// </summary>
    public void BtnRetry()
    {
        if (FuelScript.Fuel > 0)
        {
            GameObject.Find("SoundManager").GetComponent<AudioSource>().enabled = true;
            FuelScript.Fuel--;
            AD.ShowUnityAds();
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            
        }
        else
        {
            BtnMenu();
        }
    }

    /// <summary>
    /// The ad call after LoadScene still runs, since Unity finishes a non-async scene load on a
    /// later frame.
    /// </summary>
    public void BtnMenu()
    {
        GameObject.Find("SoundManager").GetComponent<AudioSource>().enabled = true;
        SceneManager.LoadScene("MainMenu");
        AD.ShowUnityAds();
    }

    /// <summary>
    /// Spends one fuel, advances the saved Level and loads the GamePlay scene; with zero fuel the
    /// button does nothing.
    /// </summary>
    public void BtnNext()
    {
        if (FuelScript.Fuel > 0)
        {
            GameObject.Find("SoundManager").GetComponent<AudioSource>().enabled = true;
            FuelScript.Fuel--;
            AD.ShowUnityAds();
            PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
            SceneManager.LoadScene("GamePlay");
        }
    }

    public void BtnResume()

    {
        GameObject.FindWithTag("Player").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        Time.timeScale = 1f;
        Paused = false;
        GamePlay.SetActive(true);
        PauseDialog.SetActive(false);

    }

    /// <summary>
    /// Three seconds after starting it enables Rotate on the excavator for the saved Level, then a
    /// second later sets that animator's Drop flag; both arrays need an entry at that level index.
    /// </summary>
    public IEnumerator RototeExc()
    {
        yield return new WaitForSeconds(3f);
        Escavtor[PlayerPrefs.GetInt("Level")].GetComponent<Rotate>().enabled = true;
        yield return new WaitForSeconds(1f);
        EscavatorAnim[PlayerPrefs.GetInt("Level")].SetBool("Drop", true);

    }

    /// <summary>
    /// After three seconds, if LC is set, clears it, shows the completion dialog and pays (Level +
    /// 1) * 100 coins, e.g. saved Level 3 pays 400.
    /// </summary>
    public IEnumerator Dialog()
    {
        yield return new WaitForSeconds(3f);
        if (LC)//lc
        {
            LC = false;
            LCDialog.SetActive(true);
            levelCompleteSound.Play();


            //setting active rings
            if(PlayerPrefs.GetInt("fbStatus") == 0)
			{
				// Rings appear in order: the first while fbStatus is 0, the second only once
				// fbStatus is 1 and twitterStatus is 0, so at most one pulses, scaling to 1.2 and
				// back every half second.
				fbRing.SetActive(true);
                fbCoins.SetActive(true);
                LeanTween.scaleX(fbRing, 1.2f, 0.5f).setLoopPingPong();
                LeanTween.scaleY(fbRing, 1.2f, 0.5f).setLoopPingPong();
			}
            if(PlayerPrefs.GetInt("fbStatus") == 1 && PlayerPrefs.GetInt("twitterStatus") == 0)
			{
				twitterRing.SetActive(true);
                twitterCoins.SetActive(true);
                LeanTween.scaleX(twitterRing, 1.2f, 0.5f).setLoopPingPong();
                LeanTween.scaleY(twitterRing, 1.2f, 0.5f).setLoopPingPong();
			}

            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + (PlayerPrefs.GetInt("Level")+1)*100);
        
            // Level 3 opens the rate dialog at once, with the coin hint shown while rateTutorial
            // is 0; levels 6 and 9 open it after a one-second delay through rateDisplay.
            if (PlayerPrefs.GetInt("Level") == 3)
            {
				rateDialog.SetActive(true);
                if(PlayerPrefs.GetInt("rateTutorial") == 0)
				{
					img.SetActive(true);
                    getCoins.SetActive(true);
                    LeanTween.scaleX(img, 1.2f, 0.5f).setLoopPingPong();
                    LeanTween.scaleY(img, 1.2f, 0.5f).setLoopPingPong();
				}
            }
            if(PlayerPrefs.GetInt("Level") == 6 || PlayerPrefs.GetInt("Level") == 9){
				//wait for 1 second and set rate us active true.
				StartCoroutine(rateDisplay());
            }
        }
        StopCoroutine(Dialog());
    }

    IEnumerator rateDisplay(){
		
		yield return new WaitForSeconds(1f);
		rateDialog.SetActive(true);
		
    }

    /// <summary>
    /// Opens the store page, and pays 50 coins only while rateTutorial is 0, recording the tutorial
    /// through GameData.
    /// </summary>
    public void onRateUsYes(){
		Application.OpenURL(urlString);
		if(PlayerPrefs.GetInt("rateTutorial") == 0)
		{
			GameData.setRateUsTutorialStatus();
			PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 50);
		}
		rateDialog.SetActive(false);
		img.SetActive(false);
        getCoins.SetActive(false);
	}

    public void onRateUsNo()
    {
        rateDialog.SetActive(false);
    }

    public void onRateUsLater()
    {
        rateDialog.SetActive(false);
    }

    /// <summary>
    /// The 25-coin reward is granted only while fbStatus is 0; the ring and coin hint are hidden
    /// either way.
    /// </summary>
    public void FB(){
		Application.OpenURL("https://www.facebook.com/ExampleGameStudio");
		fbRing.SetActive(false);
        fbCoins.SetActive(false);
		//incrementing coins here
		if(PlayerPrefs.GetInt("fbStatus") == 0)
		{
			GameData.setFbStatus();
			PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins")+25);
		}

    }

    public void Twiter(){
		Application.OpenURL("https://twitter.com/ExampleGameStudio");
        twitterRing.SetActive(false);
        twitterCoins.SetActive(false);
		//incrementing coins here
		if(PlayerPrefs.GetInt("fbStatus") == 1 && PlayerPrefs.GetInt("twitterStatus") == 0)
		{
			// Pays only when fbStatus is 1 and twitterStatus is still 0, the same order Dialog
			// uses for the rings.
			GameData.setTwitterStatus();
			PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins")+25);
		}
    }

    /// <summary>
    /// Records the step through GameData without paying coins, and hides the ring and coin hint.
    /// </summary>
    public void fbBack(){
		//set status of fb
		GameData.setFbStatus();
		fbRing.SetActive(false);
        fbCoins.SetActive(false);
    }

    public void twitterBack(){
		//set status of twitter
		GameData.setTwitterStatus();
		twitterCoins.SetActive(false);
        twitterRing.SetActive(false);
    }

    /// <summary>
    /// Translate defaults to local space, so the bike moves input units along its own forward axis;
    /// a negative input moves it backward.
    /// </summary>
    public void bikeFwd(float input){
		bike.transform.Translate(Vector3.forward * input);
	}
   
    public void bikeBwd(float input){
		bike.transform.Translate(Vector3.back * input);
	}
}
