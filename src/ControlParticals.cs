/*
 * Hides the assigned particle object when the scene starts.
 */
using UnityEngine;
public class ControlParticals : MonoBehaviour {
	public GameObject myParticals;
	void Start () {
		myParticals.SetActive (false);
	}
	
	void Update () {
	
	}
}
