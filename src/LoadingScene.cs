/*
 * Loads the GamePlay scene as soon as its Start runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScene : MonoBehaviour {

	void Start () {
		SceneManager.LoadScene("GamePlay");
	}
}
