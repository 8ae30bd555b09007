/*
 * Requests the level-complete ad each time this object becomes enabled.
 */
using UnityEngine;

public class LevelCompleteAds : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
		AdsManager.Instance.ShowLevelPauseCompleteQuitAds (AdsTypeAndDefaultSetting.levelcomplete);

	}
	void OnDisable () {
	}
}
