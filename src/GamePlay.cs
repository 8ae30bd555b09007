/*
 * Runs the in-level flow: Start resets pause state and time scale, hides the menu banners,
 * publishes this instance for trigger scripts, and hides the arrows and hand hints after three
 * seconds. UI handlers pause, resume, restart or leave the level, while LevelFail and
 * LevelComplete freeze time and show their panels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour {

	public GameObject pausePanel;
	public GameObject levelFailPanel;
	public GameObject levelCompletePanel;
	public GameObject arrows;
	public GameObject hand;
	public bool isPause;
	public Text reason;
	public static GamePlay Instance;
	// Use this for initialization
	void Start () {
		isPause = false;
		// JahazPlayer and PlayerScript_2 reach LevelFail and LevelComplete through this static, so
		// it must be set before their triggers fire.
		Instance = this;
		MainMenu.isNext = false;
		// Time.timeScale persists across scene loads, so a freeze left by the previous scene is
		// cleared here.
		Time.timeScale = 1;
		AdsManager.Instance.HideAdmobSmallBannerAtTopLeft ();
		AdsManager.Instance.HideAdmobSmallBannerAtTopRight ();
		AdsManager.Instance.HideAdmobLargeBannerAtBottomRight ();
		AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft ();
		StartCoroutine (HideButtons ());

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void Pause(){
		isPause = true;
		transform.GetComponent<AudioSource> ().Play ();
		Time.timeScale = 0;
		pausePanel.SetActive (true);
		AdsManager.Instance.ShowLevelPauseCompleteQuitAds (AdsTypeAndDefaultSetting.Pause);
	}
	public void Resume(){
		transform.GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1;
		pausePanel.SetActive (false);
	}
	public void Restart(){
		transform.GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1;
		SceneManager.LoadScene (2);
	}
	public void Menu(){
		transform.GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1;
		Loading1.isAds = true;
		SceneManager.LoadScene (1);
	}
	public void Next(){
		transform.GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1;
		// Sets MainMenu.isNext before loading scene 1; Start resets it to false on the next
		// gameplay load.
		MainMenu.isNext = true;
		SceneManager.LoadScene (1);
	}
	public void LevelFail(){
		Time.timeScale = 0;
		levelFailPanel.SetActive (true);
	}
	public void LevelComplete(){
		Time.timeScale = 0;
		levelCompletePanel.SetActive (true);
	}
	public void hideHand(){
		if (hand.activeInHierarchy) {
			hand.SetActive (false);
		}
	}
	public void hideArrows(){
		if (arrows.activeInHierarchy) {
			arrows.SetActive (false);
		}
	}
	IEnumerator HideButtons(){
		// Scaled wait, so pausing within the first three seconds delays hiding the hints.
		yield return new WaitForSeconds (3);
		hideArrows ();
		hideHand();
	}
}
