/*
 * Whenever enabled, raises the saved "levels" value to levelNo plus one, never lowering it.
 */
using UnityEngine;

public class LevelLock : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
		if(PlayerPrefs.GetInt("levels")<MainMenu.levelNo+1){
			PlayerPrefs.SetInt("levels",MainMenu.levelNo+1);
		}
	}
	void OnDisable () {
	}
}
