using UnityEngine;

/// <summary>
/// The fuel count, kept in PlayerPrefs "Fuel" (the key MainMenu writes on a refill). The tank is full
/// at 10 on the first launch.
/// </summary>
public class FuelScript : MonoBehaviour {

	public static int Fuel {
		get { return PlayerPrefs.HasKey("Fuel") ? PlayerPrefs.GetInt("Fuel") : 10; }
		set { PlayerPrefs.SetInt("Fuel", value); }
	}
}
