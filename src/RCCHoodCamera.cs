/*
 * Component with empty Start and Update methods, so attaching it adds no behaviour.
 */
using UnityEngine;




public class RCCHoodCamera : MonoBehaviour {



	private void Start () {

		

	}

	

	private void Update () {

		

	}

}
