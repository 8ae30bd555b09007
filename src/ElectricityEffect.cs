/*
 * Sets the scene's look from the level number. Levels up to 5 get bg1, sky1 and nightLight, plus a
 * loop that plays badalSound and blinks skyLight; later levels get bg2, sky2 and dayLight and no
 * loop. BadalChamke drives the loop: it starts loadBijli for the blinks and then restarts itself.
 */
using UnityEngine;
using System.Collections;

public class ElectricityEffect : MonoBehaviour
{
    public GameObject skyLight;
    public GameObject nightLight, dayLight;
    public GameObject bg1, bg2;
    public AudioSource badalSound;
    public Material sky1, sky2;


    void Start()
    {
        if (MainMenu.levelNo <= 5)
        {
            bg1.SetActive(true);
            bg2.SetActive(false);
            RenderSettings.skybox = sky1;
            nightLight.SetActive(true);
            dayLight.SetActive(false);
            StartCoroutine(BadalChamke());
        }
        else if (MainMenu.levelNo > 5)
        {
            bg1.SetActive(false);
            bg2.SetActive(true);
            RenderSettings.skybox = sky2;
            nightLight.SetActive(false);
            dayLight.SetActive(true);
        }
    }

    void Update()
    {

    }

    IEnumerator loadBijli()
    {
        // Starting 1 s after the sound, skyLight is on from 1.0 to 1.2 s and from 1.4 to 1.6 s.
        // That ends well before the next cycle's sound, which comes at least 5 s later.
        yield return new WaitForSeconds(1);
        skyLight.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        skyLight.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        skyLight.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        skyLight.SetActive(false);
    }

    IEnumerator BadalChamke()
    {
        // Random.Range with ints excludes the maximum, so this waits 3 to 7 whole seconds. Adding
        // the 2 s wait below, each sound follows the previous one by 5 to 9 seconds.
        yield return new WaitForSeconds(Random.Range(3, 8));
        badalSound.Play();
        StartCoroutine(loadBijli());
        yield return new WaitForSeconds(2);
        StartCoroutine(BadalChamke());
    }

}
