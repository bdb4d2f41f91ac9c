/*
 * Drives the main menu: Start seeds missing PlayerPrefs keys, shows one tutorial pointer at a time
 * and toggles the BtnLevels entries against LevelLock, then asks AdManager for an ad after two
 * seconds. Update rebuilds the truck panel, control highlights and sound state from PlayerPrefs
 * every frame, and completes a fuel refill once AdManager's static reviveVideoWatched flag is set.
 * Many button handlers just write PlayerPrefs or TruckNum and switch dialogs, leaving Update to
 * redraw.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{

    public GameObject MenuDialog, LevelDialog, SettingsDialog, BtnSoundOn, BtnSoundOff,RefillDialog;
    public GameObject CarSelection, BtnLock, BtnSelect, BtnBuy;
    public AdManager AD;
    public AudioClip BtnClick;
    public GameObject[] BtnLevels;
    private AudioSource source;
    public GameObject[] Ctrls;
    public int TruckNum;
    public GameObject[] Trucks;
    public Text txtCoins, txtPrice;

	public GameObject playBtnPointer;
	public GameObject settingPointer;
	public GameObject moreGamesPointer;
	public Button Settings;
	public Button MoreGames;

	public GameObject TruckSelectionUI;

    /// <summary>
    /// Lets the refill in Update happen once per menu load; nothing here sets it back to true.
    /// </summary>
    private bool RefillE = true;
    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine, so the setup below completes in the first
    /// frame and the ad call waits two seconds.
    /// </summary>
    IEnumerator Start()
    {
		if(PlayerPrefs.GetInt("moreGamesStatus") == 1)
		{
			moreGamesPointer.SetActive(false);
		}
        source = GetComponent<AudioSource>();
        // Tutorial pointers advance in order: play while FirstTime is 0, then settings while
        // settingStatus is 0, then more games while moreGamesStatus is 0; settings and more games
        // buttons stay disabled on the first run.
        if (PlayerPrefs.GetInt("FirstTime") == 0)
        {
			playBtnPointer.SetActive(true);
			LeanTween.scaleX(playBtnPointer, 1.2f, 0.5f).setLoopPingPong();
       		LeanTween.scaleY(playBtnPointer, 1.2f, 0.5f).setLoopPingPong();
            Settings.enabled = false;
            MoreGames.enabled = false;
        }else{
			playBtnPointer.SetActive(false);
            Settings.enabled = true;
            MoreGames.enabled = true;
			if(PlayerPrefs.GetInt("settingStatus") == 0)
			{
				settingPointer.SetActive(true);
				LeanTween.scaleX(settingPointer,1.2f,0.5f).setLoopPingPong();
				LeanTween.scaleY(settingPointer,1.2f,0.5f).setLoopPingPong();
			}else{
				settingPointer.SetActive(false);
				//if setting is already use
				if(PlayerPrefs.GetInt("moreGamesStatus") == 0){
					moreGamesPointer.SetActive(true);
					LeanTween.scaleX(moreGamesPointer, 1.2f, 0.5f).setLoopPingPong();
					LeanTween.scaleY(moreGamesPointer, 1.2f, 0.5f).setLoopPingPong();
				}else{
					moreGamesPointer.SetActive(false);
				}
			}
		}
        // Defaults are written only for missing keys, so saved progress and coins survive.
        if (!PlayerPrefs.HasKey("Sound"))
        {
            PlayerPrefs.SetInt("Sound", 1);
        }
        if (!PlayerPrefs.HasKey("LevelLock"))
        {
            PlayerPrefs.SetInt("LevelLock", 0);
        }
        if (!PlayerPrefs.HasKey("Coins"))
        {
            PlayerPrefs.SetInt("Coins", 0);
        }
        if (!PlayerPrefs.HasKey("Truck2Lock"))
        {
            PlayerPrefs.SetInt("Truck2", 1);
        }
        if (!PlayerPrefs.HasKey("Truck3Lock"))
        {
            PlayerPrefs.SetInt("Truck3", 1);
        }
        // Index 0 is skipped; each entry up to LevelLock is hidden and each above it shown.
        // Example: LevelLock 2 hides entries 1 and 2 and shows 3 onward.
        for (int i = 1; i < BtnLevels.Length; i++)
        {
            if (i <= PlayerPrefs.GetInt("LevelLock"))
            {
                BtnLevels[i].SetActive(false);
            }
            else
            {
                BtnLevels[i].SetActive(true);
            }
        }

        AD = FindObjectOfType<AdManager>();

        yield return new WaitForSeconds(2f);
        AD.ShowChartboost();
    }
    void Update()
    {

        // Truck 2 costs 500 and truck 3 costs 800 while their lock key is 0: too few coins shows
        // the lock and price, enough shows Buy. Example: TruckNum 3 with 650 coins shows the lock
        // and 800. Truck 1 and bought trucks fall to the Select case.
        if (PlayerPrefs.GetInt("Truck2Lock") == 0 && TruckNum == 2 && PlayerPrefs.GetInt("Coins") < 500)
        {
            BtnLock.SetActive(true);
            BtnSelect.SetActive(false);
            BtnBuy.SetActive(false);
            txtPrice.enabled = true;
            txtPrice.text = "500";
        }
        else if (PlayerPrefs.GetInt("Truck2Lock") == 0 && TruckNum == 2 && PlayerPrefs.GetInt("Coins") >= 500)
        {
            BtnLock.SetActive(false);
            BtnSelect.SetActive(false);
            BtnBuy.SetActive(true);
            txtPrice.enabled = false;
        }
        else if (PlayerPrefs.GetInt("Truck3Lock") == 0 && TruckNum == 3 && PlayerPrefs.GetInt("Coins") < 800)
        {
            BtnLock.SetActive(true);
            BtnSelect.SetActive(false);
            BtnBuy.SetActive(false);
            txtPrice.enabled = true;
            txtPrice.text = "800";
        }
        else if (PlayerPrefs.GetInt("Truck3Lock") == 0 && TruckNum == 3 && PlayerPrefs.GetInt("Coins") >= 800)
        {
            BtnLock.SetActive(false);
            BtnSelect.SetActive(false);
            BtnBuy.SetActive(true);
            txtPrice.enabled = false;
        }
        else
        {
            BtnLock.SetActive(false);
            BtnSelect.SetActive(true);
            BtnBuy.SetActive(false);
            txtPrice.enabled = false;
        }

        txtCoins.text = PlayerPrefs.GetInt("Coins").ToString();
        // GetKeyDown is true only on the frame the key goes down, so each press moves one truck.
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            TruckNum--;
            // Trucks wrap within 1 to 3, the same as NextTruck and PrevTruck.
            if (TruckNum < 1)
            {
                TruckNum = 3;
            }
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            TruckNum++;
            if (TruckNum > 3)
            {
                TruckNum = 1;
            }
        }
        // CurrentTruck is saved every frame, so whichever truck is shown when a scene loads is the
        // one stored.
        PlayerPrefs.SetInt("CurrentTruck", TruckNum);
        // Trucks is indexed from 0 while TruckNum runs 1 to 3, hence the minus one.
        for (int i = 0; i <= Trucks.Length - 1; i++)
        {
            if (i == TruckNum - 1)
            {
                Trucks[i].SetActive(true);
            }
            else
            {
                Trucks[i].SetActive(false);
            }
        }
        // Highlights the saved control scheme; Ctrls needs at least three entries, since the loop
        // always reads indices 0 to 2.
        for (int i = 0; i <= 2; i++)
        {
            if (i == PlayerPrefs.GetInt("Control"))
            {
                Ctrls[i].SetActive(true);
            }
            else
            {
                Ctrls[i].SetActive(false);
            }
        }

        // Sound 1 unmutes both this source and the SoundManager object's source; a GameObject
        // named SoundManager must exist in the scene.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            BtnSoundOn.SetActive(true);
            BtnSoundOff.SetActive(false);
            source.mute = false;
            GameObject.Find("SoundManager").GetComponent<AudioSource>().mute = false;
        }
        else
        {
            BtnSoundOn.SetActive(false);
            BtnSoundOff.SetActive(true);
            source.mute = true;
            GameObject.Find("SoundManager").GetComponent<AudioSource>().mute = true;
        }
        // Completes a refill begun by RefillEngery: sets Fuel to 10 in both PlayerPrefs and
        // FuelScript and clears the shared ad flag so it is not left set for a later revive check.
        if (AdManager.reviveVideoWatched && RefillE)
        {
            RefillDialog.SetActive(false);
            PlayerPrefs.SetInt("Fuel", 10);
            FuelScript.Fuel = PlayerPrefs.GetInt("Fuel");
            RefillDialog.SetActive(false);
            RefillE = false;
            AdManager.reviveVideoWatched = false;
            Debug.LogError("Refilled");
        }
    }
    /// <summary>
    /// Writes 0, muting: Update shows BtnSoundOn while Sound is 1, so this handler is reached while
    /// sound is on and turns it off.
    /// </summary>
    public void SoundOn()
    {
        //sound for on button
        PlayerPrefs.SetInt("Sound", 0);
    }
    /// <summary>
    /// Writes 1, which Update turns into unmuted sound and the on button on the next frame.
    /// </summary>
    public void SoundOff()
    {
        //sound fr off button
        source.PlayOneShot(BtnClick);
        PlayerPrefs.SetInt("Sound", 1);
    }
    public void BtnLBack()
    {
        source.PlayOneShot(BtnClick);
        LevelDialog.SetActive(false);
        MenuDialog.SetActive(true);
    }
	
    /// <summary>
    /// On the first run it starts Level 0 directly, skipping truck and level selection and spending
    /// no fuel; the GameData call after LoadScene still runs because the load completes on a later
    /// frame.
    /// </summary>
    public void BtnPlay()
    {
		
        if (PlayerPrefs.GetInt("FirstTime") == 0)
        {
            PlayerPrefs.SetInt("Level", 0);
            SceneManager.LoadScene("LoadingScene");
			GameData.setFirstTimeStatus();
        }
        else
        {
            source.PlayOneShot(BtnClick);
            MenuDialog.SetActive(false);
			CarSelection.SetActive(true);
			TruckSelectionUI.SetActive(true);
        }
    }
	
	public void moreGames(){
		AD.getMoreGames();
		GameData.setMoreGamesStatus();
		moreGamesPointer.SetActive(false);
	}
	
    public void BtnSettings()
    {
		if(PlayerPrefs.GetInt("settingStatus") == 0)
			{
				GameData.setSettingsStatus();
				settingPointer.SetActive(false);
			}
        source.PlayOneShot(BtnClick);
		
        MenuDialog.SetActive(false);
        SettingsDialog.SetActive(true);
    }

    /// <summary>
    /// Each level start costs one fuel; with none left the refill dialog opens instead and no scene
    /// loads.
    /// </summary>
    public void BtnLevel(int LvlNum)
    {
        if (FuelScript.Fuel  > 0) {
            FuelScript.Fuel--;
            source.PlayOneShot(BtnClick);
            PlayerPrefs.SetInt("Level", LvlNum);
            SceneManager.LoadScene("LoadingScene");
        }
        else
        {
            RefillDialog.SetActive(true);
        }
    }

    public void BtnBack()
    {
        source.PlayOneShot(BtnClick);
        SettingsDialog.SetActive(false);
        MenuDialog.SetActive(true);
    }

    /// <summary>
    /// Control values match LevelManager's mapping: 2 steering wheel, 1 accelerometer tilt, 0
    /// neither.
    /// </summary>
    public void SteeringCtrl()
    {
        PlayerPrefs.SetInt("Control", 2);
        source.PlayOneShot(BtnClick);
        SettingsDialog.SetActive(false);
        MenuDialog.SetActive(true);
    }
    public void TiltingCtrl()
    {
        PlayerPrefs.SetInt("Control", 1);
        source.PlayOneShot(BtnClick);
        SettingsDialog.SetActive(false);
        MenuDialog.SetActive(true);
    }
    public void ButtonsCtrl()
    {
        PlayerPrefs.SetInt("Control", 0);
        source.PlayOneShot(BtnClick);
        SettingsDialog.SetActive(false);
        MenuDialog.SetActive(true);
    }

    /// <summary>
    /// Only starts the rewarded ad; Update applies the refill when the watched flag arrives.
    /// </summary>
    public void RefillEngery()
    {
        AD.ShowUnityRewardedAd();
    }

    public void RefillBack()
    {
        RefillDialog.SetActive(false);
    }

    // For truck selection

    public void NextTruck()
    {
        TruckNum++;
        if (TruckNum > 3)
        {
            TruckNum = 1;
        }
    }

    public void PrevTruck()
    {
        TruckNum--;
        if (TruckNum < 1)
        {
            TruckNum = 3;
        }
    }

    /// <summary>
    /// Moves from truck selection to the level list and requests an interstitial ad.
    /// </summary>
    public void CarSelect()
    {
        source.PlayOneShot(BtnClick);
        CarSelection.SetActive(false);
		TruckSelectionUI.SetActive(false);
        LevelDialog.SetActive(true);
        AD.ShowInterstial();
    }

    /// <summary>
    /// Deducts the price and sets the lock key to 1, so Update's next frame shows Select for that
    /// truck; TruckNum 1 changes nothing.
    /// </summary>
    public void btnBuy()
    {
        if(TruckNum == 2)
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") -500);
            
            PlayerPrefs.SetInt("Truck2Lock", 1);
        }else if(TruckNum == 3)
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 800);
            PlayerPrefs.SetInt("Truck3Lock", 1);
        }

    }
}
