/*
 * Spins the object 30 degrees about its Y axis every frame, not scaled by deltaTime.
 */
using UnityEngine;

public class Fans : MonoBehaviour {

	void Start () {
	
	}
	

	void Update () {
		transform.Rotate (0, 30, 0);
	}
}
