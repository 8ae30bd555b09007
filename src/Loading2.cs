using UnityEngine;

/// <summary>
/// Only resets timeScale so a scene entered from a paused state runs.
/// </summary>
public class Loading2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
