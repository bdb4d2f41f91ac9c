/*
 * After a one-second delay, copies the finish points from the scene's LevelManager, sets
 * CheckPoint to their count and enables the NavMeshAgent. Staying inside a trigger tagged Finish
 * fills a loading bar. When the bar is full, CheckPoint drops by one, the Player's position is
 * frozen and the trigger is hidden. While points remain, the next point and the bike controls are
 * shown; at zero, Camera1 is shown and the Levels dialog coroutine starts.
 */
using System.Collections;

using System.Collections.Generic;

using UnityEngine;

using UnityEngine.UI;

using UnityEngine.Advertisements;





public class ArrowPointer : MonoBehaviour {



	public Transform[] finishPoint;

	NavMeshPath path;

	public NavMeshAgent Agent;

	Vector3 temp;

	public Image loadingBar;

	public int CheckPoint = 1;

	public Transform CurrentCheckPoint;

	public bool finishPointReached;



	//CarGasPedal

	GameObject carGas;

	GameObject carBrake;

	GameObject steering;



	public GameObject bikeFwdPointer;

	public GameObject bikeTutorialText;

	public bool truckParked;

	IEnumerator Start () {

		finishPointReached = false;

		yield return new WaitForSeconds(1);



		for (int i = 0; i <= 2; i++) {

			finishPoint = FindObjectOfType<LevelManager>().finishPoint;

			// CheckPoint counts the points still to reach and also gives the index of the next one
			// to show.
			CheckPoint = finishPoint.Length;

		}

		GetComponent<NavMeshAgent> ().enabled = true;

	}



	void Update () {



		if (CheckPoint > 0 && finishPoint.Length > 0) {

		}

	}



	void OnTriggerStay(Collider col)

	{

		if (col.CompareTag ("Finish")) {

			

			// Once truckParked is set, the bar fills only while CheckPoint is non-zero.
			if (!truckParked || CheckPoint != 0) {

				loadingBar.gameObject.SetActive (true);

				if (loadingBar.transform.FindChild ("Image").GetComponent<Image> ().fillAmount < 1) {

					// At 0.01 per physics step, the bar needs about 100 steps inside the trigger
					// to fill.
					loadingBar.transform.FindChild ("Image").GetComponent<Image> ().fillAmount += 0.01f;

				}

				if (loadingBar.transform.FindChild ("Image").GetComponent<Image> ().fillAmount >= 1) {

					CheckPoint -= 1;

					

					// The reached spot is hidden below and sends no exit, so the bar is emptied here.
					loadingBar.transform.FindChild ("Image").GetComponent<Image> ().fillAmount = 0;

					loadingBar.gameObject.SetActive (false);

					GameObject.FindWithTag ("Player").GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePosition;

					finishPointReached = true;



					
					if (CheckPoint > 0) {

						// With two points, CheckPoint goes from 2 to 1 and finishPoint[0] is
						// shown; the next fill takes it to 0 and into the dialog branch.
						finishPoint [CheckPoint - 1].gameObject.SetActive (true);

						FindObjectOfType<LevelManager>().bikePlatform.gameObject.SetActive(true);

						FindObjectOfType<LevelManager>().bikeParkPoint.gameObject.SetActive(true);

						GameObject.FindGameObjectWithTag ("bikeCam").GetComponent<Camera>().enabled = true;

						FindObjectOfType<Levels>().bikeSound.Play();

						FindObjectOfType<Levels>().bikeFwdBtn.SetActive(true);

						FindObjectOfType<Levels>().bikeBwdBtn.SetActive(true);
						// GetInt returns 0 for a missing key, so the tutorial shows until a
						// non-zero value is stored.
						if (PlayerPrefs.GetInt("bikeTutorialStatus") == 0)
						{
							bikeFwdPointer.SetActive(true);
							bikeTutorialText.SetActive(true);
							LeanTween.scaleX(bikeFwdPointer, 1f, 0.5f).setLoopPingPong();
							LeanTween.scaleY(bikeFwdPointer, 1f, 0.5f).setLoopPingPong();
						}
						
						truckParked = true;



						col.gameObject.SetActive(false);



					}

					else if(CheckPoint == 0){

						col.gameObject.SetActive(false);



						if(FindObjectOfType<LevelManager>().hasSingleFinishPoint){

							transform.parent.FindChild("Camera1").gameObject.SetActive(true);
							StartCoroutine(FindObjectOfType<Levels>().Dialog());

						} else {



							transform.parent.FindChild("Camera1").gameObject.SetActive(true);

							StartCoroutine(FindObjectOfType<Levels>().Dialog());

						}

					}

				}

			}

		}

	}

	void OnTriggerExit(Collider col)

	{

		if (col.CompareTag ("Finish")) {

			if (!truckParked) {

				// After parking, the bar stays visible and only its fill is reset below.
				loadingBar.gameObject.SetActive (false);

			}

			loadingBar.transform.FindChild ("Image").GetComponent<Image> ().fillAmount = 0;



		}



	}

}
