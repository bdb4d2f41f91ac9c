using UnityEngine;

/// <summary>
/// Marks the tutorial and reward steps as done: each sets to 1 the PlayerPrefs key its readers read.
/// </summary>
public class GameData {

	public static void setMoreGamesStatus(){
		PlayerPrefs.SetInt("moreGamesStatus", 1);
	}

	public static void setFirstTimeStatus(){
		PlayerPrefs.SetInt("FirstTime", 1);
	}

	public static void setSettingsStatus(){
		PlayerPrefs.SetInt("settingStatus", 1);
	}

	public static void setRateUsTutorialStatus(){
		PlayerPrefs.SetInt("rateTutorial", 1);
	}

	public static void setFbStatus(){
		PlayerPrefs.SetInt("fbStatus", 1);
	}

	public static void setTwitterStatus(){
		PlayerPrefs.SetInt("twitterStatus", 1);
	}
}
