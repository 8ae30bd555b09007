using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Splash scene that moves to scene 1 after a delay; isAds is a static flag set by GamePlay.Menu.
/// </summary>
public class Loading1 : MonoBehaviour
{

    public static bool isAds = false;
    // Use this for initialization
    void Start()
    {
        // Resets time so the scaled 3 second wait can elapse after a paused exit.
        Time.timeScale = 1;
        StartCoroutine (load ());
    }

    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator load(){
		yield return new WaitForSeconds (3);
		Application.LoadLevel (1);
	}
}
