using UnityEngine;

/// <summary>
/// Turns its transform steadily, in degrees per second, while enabled.
/// </summary>
public class Rotate : MonoBehaviour {

	public Vector3 speed = new Vector3(0, 30f, 0);

	void Update () {
		transform.Rotate(speed * Time.deltaTime);
	}
}
