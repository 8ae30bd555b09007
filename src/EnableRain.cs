/*
 * Turns on one rain object chosen by MainMenu.levelNo: 1 car, 2 quad, 3 bike, 4 truck; any other
 * value activates none of them.
 */
using UnityEngine;

public class EnableRain : MonoBehaviour {

	public GameObject car_Rain;
	public GameObject quad_Rain;
	public GameObject bike_Rain;
	public GameObject truck_Rain;
	// Use this for initialization
	void Start () {

		if (MainMenu.levelNo == 1 ) {
			car_Rain.SetActive (true);
		} else if (MainMenu.levelNo == 2) {
			quad_Rain.SetActive (true);
		} else if (MainMenu.levelNo == 3) {
			bike_Rain.SetActive (true);
		} else if (MainMenu.levelNo == 4) {
			truck_Rain.SetActive (true);
		}
	}

	// Update is called once per frame
	void Update () {
		
	}
}
