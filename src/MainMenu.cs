/*
 * Drives the main menu: buttons call MenuSelection with a string, which switches child panels by
 * fixed hierarchy index, toggles sound, opens links or starts a level load. Choosing a level
 * stores its number in a static field, then load_Loading shows the loading panel and ad banners
 * while loadLevel loads scene 2 in the background. The static fields keep their values after the
 * scene change. Start and Update restore panel and sound state and open the quit dialog on Escape.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

 
 

public class MainMenu : MonoBehaviour {

	/// <summary>
	/// These are static so they keep their values after the scene switch; carNumber is reset to 1
	/// on each Start.
	/// </summary>
	static public int levelNo;
	static public int soundNo;
	static public int controlNo;
	static public int carNumber;
	/// <summary>
	/// Set by loadLevel and read by load_Loading to release scene activation.
	/// </summary>
	AsyncOperation myAsync;


	/// <summary>
	/// Set to day by "checkpoint" and to night by "challenging".
	/// </summary>
	public static mode myMode;

	/// <summary>
	/// Never set here; when true, Start opens the level panel (child 2) instead of the main panel
	/// (child 1).
	/// </summary>
	public static bool isNext;



	public enum mode

	{
		day=0,
		night=1



	}



	void Start(){

		carNumber = 1;

		// soundNo follows the volume only when it is exactly 0 or 1; any other volume keeps the
		// earlier static value.
		if(AudioListener.volume==0)
			soundNo = 0;
		else if(AudioListener.volume==1){
			soundNo = 1;
		}

		if (isNext ) {
			transform.GetChild (2).gameObject.SetActive (true);
			transform.GetChild (1).gameObject.SetActive (false);

		}

		// The banners shown by load_Loading are hidden again when the menu starts.
		AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft ();

		AdsManager.Instance.HideAdmobLargeBannerAtBottomRight ();


	}



	void Update(){


		// GetKeyDown is true only on the frame the key goes down, so a held key opens the dialog once.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Like the "quit" case, the quit dialog (child 3) opens only while the main panel is
			// active.
			if (transform.GetChild (1).gameObject.activeInHierarchy) {
				transform.GetComponent<AudioSource> ().Play ();
				transform.GetChild (3).gameObject.SetActive (true);
			}
		}

	}




	public void MenuSelection(string str){
		// Trimming and lowering let " Level3 " match "level3", which sets levelNo to 3. A string
		// that matches no case only plays the click.
		str = str.Trim();
		str = str.ToLower();
		transform.GetComponent<AudioSource>().Play();
		switch(str){

		case "level1":
			levelNo = 1;
			StartCoroutine (load_Loading ());
			break;

		case "level2":
			levelNo = 2;
			StartCoroutine (load_Loading ());

			break;

		case "level3":
			levelNo = 3;
			StartCoroutine (load_Loading ());

			break;

		case "level4":
			levelNo = 4;
			StartCoroutine (load_Loading ());

			break;

		case "level5":
			levelNo = 5;
			StartCoroutine (load_Loading ());

			break;

		case "level6":
			levelNo = 6;
			StartCoroutine (load_Loading ());

			break;

		case "level7":
			levelNo = 7;
			StartCoroutine (load_Loading ());

			break;

		case "level8":
			levelNo = 8;
			StartCoroutine (load_Loading ());
			break;

		case "level9":
			levelNo = 9;
			StartCoroutine (load_Loading ());

			break;

		case "level10":
			levelNo=10;
			StartCoroutine (load_Loading ());

			break;

		case "level11":
			levelNo=11;
			StartCoroutine (load_Loading ());

			break;

		case "level12":
			levelNo=12;
			StartCoroutine (load_Loading ());

			break;

		case "level13":
			levelNo=13;
			StartCoroutine (load_Loading ());

			break;
		case "level14":
			levelNo=14;
			StartCoroutine (load_Loading ());

			break;

		case "level15":
			levelNo=15;
			StartCoroutine (load_Loading ());

			break;

		case "level16":
			levelNo=16;
			StartCoroutine (load_Loading ());

			break;
		case "level17":
			levelNo=17;
			StartCoroutine (load_Loading ());
			break;
		case "level18":
			levelNo=18;
			StartCoroutine (load_Loading ());
			break;
		case "level19":
			levelNo=19;
			StartCoroutine (load_Loading ());
			break;
		case "level20":
			levelNo=20;
			StartCoroutine (load_Loading ());
			break;
		case "play":
			transform.GetChild(1).gameObject.SetActive(false);
			transform.GetChild(2).gameObject.SetActive(true);
			break;
		
		case "missions":
			transform.GetChild(5).gameObject.SetActive(true);
			break;

		case "backfromlevel":
			transform.GetChild(1).gameObject.SetActive(true);
			transform.GetChild(2).gameObject.SetActive(false);
			AdsManager.Instance.ShowUnityVungleFB_IntersitialAds ();
			break;

		case "backfromweapon":
			transform.GetChild(1).gameObject.SetActive(true);
			transform.GetChild(3).gameObject.SetActive(false);
			break;

		case "rateus":
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.real.car.parking.master.games");
			break;


		case "more":
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=ValviVia");

			break;


		case "policy":
			Application.OpenURL ("http://valvivia.blogspot.com/2018/09/policy-content-guidelines.html");
			break;

		case "soundon":
			// As the names stand, "soundon" sets volume 0 and "soundoff" sets it to 1.
			AudioListener.volume = 0;
			soundNo = 0;
			break;

		case "soundoff":
			AudioListener.volume = 1;
			soundNo = 1;
			break;

		case "yes":
			Application.Quit ();
			break;

		case "no":
			transform.GetChild(3).gameObject.SetActive(false);
			break;

			case "backfromcar":
			transform.GetChild(4).gameObject.SetActive(false);
			transform.GetChild(1).gameObject.SetActive(true);
			break;
		case "checkpoint":
			myMode = mode.day;
			transform.GetChild(3).gameObject.SetActive(true);
			transform.GetChild(5).gameObject.SetActive(false);
			break;
		case "challenging":
			myMode = mode.night;
			transform.GetChild(3).gameObject.SetActive(true);
			transform.GetChild(5).gameObject.SetActive(false);
			break;
		case "quit":
			if(transform.GetChild(1).gameObject.activeInHierarchy)
			{
				transform.GetComponent<AudioSource>().Play();
				transform.GetChild(3).gameObject.SetActive(true);
			}
			break;


		}
	}


	IEnumerator loadLevel(){

		// Loads build index 2. With activation off, the operation does not finish until
		// load_Loading allows activation, so the yield waits.
		myAsync = SceneManager.LoadSceneAsync (2);

		myAsync.allowSceneActivation = false;
		yield return myAsync;
	}


	IEnumerator load_Loading(){
		// StartCoroutine runs loadLevel up to its first yield at once, so myAsync is assigned
		// before it is read after the wait.
		StartCoroutine (loadLevel ());

		AdsManager.Instance.ShowAdmobLargeBannerAtBottomRight ();
		AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft ();

		transform.GetChild (2).gameObject.SetActive (false);
		transform.GetChild (0).gameObject.SetActive (true);
		// The loading panel stays up for at least 3 seconds even if loading finishes sooner. The
		// scene switches once activation is allowed and the load completes.
		yield return new WaitForSeconds (3);
		myAsync.allowSceneActivation = true;

	}



}
