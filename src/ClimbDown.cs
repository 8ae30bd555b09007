/*
 * Plays a climb-down animation until the character touches a "down" trigger, then hands movement
 * to PassengerScript, stops Move, drops its physics and hides the character nine seconds later.
 */
using UnityEngine;
using System.Collections;

public class ClimbDown : MonoBehaviour {
	bool isUp;
	void Start () {
		isUp = false;
	}

	void Update () {
		if (isUp) {
			GetComponent<Animation> ().Play ("walk");
		} else if (!isUp) {
			GetComponent<Animation> ().Play ("climbdown");
		}
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.CompareTag ("down")) {
			print ("lul");
			GetComponent<PassengerScript> ().enabled = true;
			GetComponent<Move> ().enabled = false;
			// Removing the Rigidbody and BoxCollider stops further trigger events, so this
			// handover runs once.
			Destroy (GetComponent<Rigidbody>());
			Destroy (GetComponent<BoxCollider>());
			isUp = true;
			StartCoroutine (HidePlayer ());
		}
	}



	IEnumerator HidePlayer()
	{
		yield return new WaitForSeconds(9);
		gameObject.SetActive (false);
	}


}
