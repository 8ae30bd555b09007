using UnityEngine;

public class PlayerScript_2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Any contact with "park" completes the level through GamePlay.Instance.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.CompareTag ("park")) {
			print ("Level is Completed.....!!!");
			GamePlay.Instance.LevelComplete ();
		}
		}
}
