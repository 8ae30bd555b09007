/*
 * Reacts to trigger colliders by tag: "cam" swaps mainCam for InnerPlaneCam, "park" reports a
 * level win and "water" a level failure.
 */
using UnityEngine;

public class Truck_PlayerScript : MonoBehaviour
{
    public GameObject mainCam;
    public GameObject InnerPlaneCam;
    void Start()
    {

    }

    void Update()
    {

    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("cam"))
        {
            InnerPlaneCam.SetActive(true);
            mainCam.SetActive(false);
        }


        // GamePlay.Instance must already be set when a "park" or "water" trigger is entered.
        if (col.gameObject.CompareTag("park"))
        {
            print("Level is Completed.....!!!");
            GamePlay.Instance.LevelComplete();
        }

        if (col.gameObject.CompareTag("water"))
        {
            print("Level is Failed.....!!!");
            GamePlay.Instance.LevelFail();
        }
    }
}
