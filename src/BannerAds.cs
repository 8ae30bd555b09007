/*
 * Shows both small top banners while this object is enabled and hides them when it is disabled.
 */
using UnityEngine;

public class BannerAds : MonoBehaviour {


	// Use this for initialization
	void OnEnable () {
		AdsManager.Instance.ShowAdmobSmallBannerTopLeft ();
		AdsManager.Instance.ShowAdmobSmallBannerTopRight ();

	}
	void OnDisable () {
		AdsManager.Instance.HideAdmobSmallBannerAtTopRight ();
		AdsManager.Instance.HideAdmobSmallBannerAtTopLeft ();
	}
}
