using UnityEngine;

/// <summary>
/// Requests the level failed ad each time the fail panel is enabled.
/// </summary>
public class LevelFailADs : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
		AdsManager.Instance.ShowLevelFailedAds ();
	}
	void OnDisable () {
	}
}
