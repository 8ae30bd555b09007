using UnityEngine;

/// <summary>
/// Hides a lock overlay for each unlocked level.
/// </summary>
public class LevelLockImages : MonoBehaviour {

	public GameObject levels;
	// Use this for initialization
	void Start () {
		int unlockedLevel=PlayerPrefs.GetInt("levels");
		print ("No: "+PlayerPrefs.GetInt("levels"));
		unlock (unlockedLevel); 
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void unlock(int unlockedLevel){
		// Level i's lock is child i+10, so level 2 maps to child 12; unlockedLevel below 2 hides nothing and
		// unlockedLevel above the child count throws.
		for (int i = 2; i <= unlockedLevel ; i++) {
			levels.transform.GetChild (i+10).gameObject.SetActive(false);
		}
	}
}
