using UnityEngine;



/// <summary>

/// AI Braking Zone.

/// </summary>

[AddComponentMenu("BoneCracker Games/Realistic Car Controller/AI/Brake Zone")]

public class RCC_AIBrakeZone : MonoBehaviour {



	/// <summary>

	/// Target speed.

	/// </summary>

	public float targetSpeed = 50f;



}
