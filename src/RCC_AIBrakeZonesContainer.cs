/*
 * In the editor, draws a translucent red box gizmo for each listed brake zone.
 */
using UnityEngine;


using System.Collections.Generic;



/// <summary>

/// AI Braking Zones.

/// </summary>

[AddComponentMenu("BoneCracker Games/Realistic Car Controller/AI/Brake Zones Container")]

public class RCC_AIBrakeZonesContainer : MonoBehaviour {



	/// <summary>

	/// Braking Zones

	/// </summary>

	public List<Transform> brakeZones = new List<Transform>();



	private void OnDrawGizmos() {



		for (int i = 0; i < brakeZones.Count; i++) {



			// The zone's matrix lets the cube be drawn at the origin with the BoxCollider's size,
			// so it follows the zone's position, rotation and scale.
			Gizmos.matrix = brakeZones [i].transform.localToWorldMatrix;

			Gizmos.color = new Color(1, 0, 0, 0.25f);

			Gizmos.DrawCube(Vector3.zero, brakeZones [i].GetComponent<BoxCollider> ().size);

		}



	}



}
