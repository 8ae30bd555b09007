/*
 * Sets up one of fifteen aircraft missions from the saved "Level" value and runs its countdown and
 * on-screen controls. Awake activates the matching level object and aircraft, may move the
 * aircraft to a start pose and set the throttle slider, picks a time limit and may show an
 * instruction; it then starts TimeLeft, which ticks the limit down once a second and shows the
 * fail panel at zero. Public handlers toggle the WheelClose animator flag and release a bomb from
 * the Player-tagged object. InstructionMessage and DisableImage share InstructionImage: the first
 * fills it and the second hides it five seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

namespace UnityStandardAssets.Vehicles.Aeroplane
{
    public class PlayUI : MonoBehaviour
    {
        /// <summary>
        /// Mirrors the last value sent to the WheelClose animator flag; it starts false, so the
        /// first OnWheelsOpenClose call sets the flag to true.
        /// </summary>
        private bool IsWheelsClose = false;
        private GameObject Wheels;

        /// <summary>
        /// Indexed by mission slot, not by level number: level 12 uses Level[2] and level 3 uses
        /// Level[5], so Awake's mapping must stay in step with this array's order.
        /// </summary>
        public GameObject[] Level; 
		public GameObject AirPlane;
        public GameObject AirPlane2;
        public GameObject AirPlane3;
        public GameObject FireButton;
        public GameObject BombButton;

        public GameObject PlayPanel;
        public GameObject PausePanel;
        public GameObject LevelFail;
        public GameObject LevelCompletePanel;
        /// <summary>
        /// Static, so it outlives scene loads; Awake resets it to 0 for each mission.
        /// </summary>
        public static int EnemyDestroyed=0;

        /// <summary>
        /// Start poses: slot 0 for level 12, slot 1 for levels 4 and 11, slot 2 for level 10.
        /// </summary>
        public GameObject[] LevelStartPosition;

        public Slider SpeedSlider;
        public GameObject InstructionImage;
        /// <summary>
        /// Seconds left; stays 120 if the saved level matches none of Awake's cases.
        /// </summary>
        int time=120;
        void Awake()
        {
            EnemyDestroyed = 0;
            // Restores time and sound because TimeLeft sets both timeScale and volume to 0 on
            // failure, and both are global values that persist across scene loads.
            Time.timeScale = 1.0f;
            AudioListener.volume = 1f;
            //To show Instruction Text according to the Level
            if(PlayerPrefs.GetInt("Level")==1)
            {
                Level[0].SetActive(true);
                AirPlane.SetActive(true);
                InstructionMessage(1);
                time = 120;
            }
            // Each check is a separate if rather than else-if, but the values differ, so at most
            // one block runs.
            if (PlayerPrefs.GetInt("Level") == 2)
            {
                Level[1].SetActive(true);
                AirPlane.SetActive(true);
                time = 120;
            }
            if (PlayerPrefs.GetInt("Level") == 12)
            {
                Level[2].SetActive(true);
                // The pose is copied before SetActive, so the aircraft is already placed when it
                // becomes active.
                AirPlane.transform.position = LevelStartPosition[0].transform.position;
                AirPlane.transform.rotation = LevelStartPosition[0].transform.rotation;
                // Levels 12, 4, 10 and 11 start from a placed pose and set the throttle slider to
                // 0.3.
                SpeedSlider.value = 0.3f;
                AirPlane.SetActive(true);
                time = 110;
            }
            if (PlayerPrefs.GetInt("Level") == 5)
            {
                Level[3].SetActive(true);
                AirPlane.SetActive(true);
                time = 130;
            }
            if (PlayerPrefs.GetInt("Level") == 6)
            {
                Level[4].SetActive(true);
                AirPlane.SetActive(true);
                time = 180;
            }
            if (PlayerPrefs.GetInt("Level") == 3)
            {
                AirPlane2.SetActive(true);
                Level[5].SetActive(true);
                FireButton.SetActive(true);
                InstructionMessage(4);
                time = 180;
            }
            if (PlayerPrefs.GetInt("Level") == 4)
            {
                AirPlane2.transform.position= LevelStartPosition[1].transform.position;
                AirPlane2.transform.rotation = LevelStartPosition[1].transform.rotation;
                AirPlane2.SetActive(true);
                Level[6].SetActive(true);
                SpeedSlider.value = 0.3f;
                FireButton.SetActive(true);
                InstructionMessage(5);
                time = 200;
            }
            if (PlayerPrefs.GetInt("Level") == 10)
            {
                AirPlane2.transform.position = LevelStartPosition[2].transform.position;
                AirPlane2.transform.rotation = LevelStartPosition[2].transform.rotation;
                AirPlane2.SetActive(true);
                Level[7].SetActive(true);
                SpeedSlider.value = 0.3f;
                // GameObject.Find returns only active objects, so both bullet objects must be
                // active in the scene when Awake runs.
                GameObject.Find("Bullets").SetActive(false);
                GameObject.Find("Bullets2").SetActive(false);
                time = 130;
            }

            if (PlayerPrefs.GetInt("Level") == 9)
            {
                AirPlane2.SetActive(true);
                Level[8].SetActive(true);
                FireButton.SetActive(true);
                InstructionMessage(5);
                time = 180;
            }
            if (PlayerPrefs.GetInt("Level") == 11)
            {

                AirPlane2.transform.position = LevelStartPosition[1].transform.position;
                AirPlane2.transform.rotation = LevelStartPosition[1].transform.rotation;
                AirPlane2.SetActive(true);
                Level[9].SetActive(true);
                SpeedSlider.value = 0.3f;
                FireButton.SetActive(true);
                InstructionMessage(5);
                time = 200;


            }


            //Sea
            if (PlayerPrefs.GetInt("Level") == 7)
            {
                AirPlane3.SetActive(true);
                Level[10].SetActive(true);
                time = 120;
            }
            if (PlayerPrefs.GetInt("Level") == 8)
            {
                AirPlane3.SetActive(true);
                Level[11].SetActive(true);
                time = 130;
            }
            if (PlayerPrefs.GetInt("Level") == 13)
            {
                AirPlane3.SetActive(true);
                Level[12].SetActive(true);
                BombButton.SetActive(true);
                InstructionMessage(7);
                time = 130;
            }
            if (PlayerPrefs.GetInt("Level") == 14)
            {
                AirPlane2.SetActive(true);
                Level[13].SetActive(true);
                FireButton.SetActive(true);
                InstructionMessage(8);
                time = 180;
            }
            if (PlayerPrefs.GetInt("Level") == 15)
            {
                AirPlane.SetActive(true);
                Level[14].SetActive(true);
                time = 200;
            }

            // Started by name, so the string must match the coroutine exactly; Awake runs once per
            // scene load, giving one countdown.
            StartCoroutine("TimeLeft");
        }
        public void OnWheelsOpenClose()
        {
            
            if (IsWheelsClose == false)
            {
                // Looks the object up on every press, so it acts on whichever active object
                // carries the Player tag at that moment.
                GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().SetBool("WheelClose", true);
                IsWheelsClose = true;
                Debug.Log("1");

            }
            else
            {
                GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().SetBool("WheelClose", false);
                IsWheelsClose = false;
                Debug.Log("0");
            }
        }
        public void OnBombClick()
        {
            // The Bomb child is activated first because GameObject.Find on the next line sees only
            // active objects; clearing its parent then leaves the bomb behind instead of following
            // the aircraft.
            GameObject.FindGameObjectWithTag("Player").transform.Find("Bomb").gameObject.SetActive(true);
            GameObject.Find("Bomb").transform.parent = null;

            // The bomb camera is detached the same way, so its view no longer moves with the
            // aircraft.
            GameObject.FindGameObjectWithTag("Player").transform.Find("BombViewCam").gameObject.SetActive(true);
            GameObject.Find("BombViewCam").transform.parent = null;
        }

        /// <summary>
        /// Cases 1 and 3 also show a hand hint on the slider; cases 4 to 8 set their own font size,
        /// while 1 to 3 keep the current one. Any other value shows the image with its existing
        /// text.
        /// </summary>
        public void InstructionMessage(int i)
        {
            InstructionImage.SetActive(true);
            if (i==1)
                {
                    InstructionImage.transform.Find("Text").gameObject.GetComponent<Text>().text = "Move the throttle full up";
                    SpeedSlider.transform.Find("HandUpAnimated").gameObject.SetActive(true);
                }
            if (i == 2)
                {
                    InstructionImage.transform.Find("Text").gameObject.GetComponent<Text>().text = "Now move the Steer down to fly";
                }
            if (i == 3)
                {
                    InstructionImage.transform.Find("Text").gameObject.GetComponent<Text>().text = "Move the throttle full down";
                    SpeedSlider.transform.Find("HandDownAnimated").gameObject.SetActive(true);
                }
                if (i == 4)
                {
                InstructionImage.transform.Find("Text").gameObject.GetComponent<Text>().fontSize = 25;
                InstructionImage.transform.Find("Text").gameObject.GetComponent<Text>().text = "Enemy base found, Move fast and destroy it";
                }
                if (i == 5)
            {
                InstructionImage.transform.Find("Text").gameObject.GetComponent<Text>().fontSize=20;
                InstructionImage.transform.Find("Text").gameObject.GetComponent<Text>().text = "Multiple Enemy bases found, Destroy them immediately";
            }
            if (i == 6)
            {
                InstructionImage.transform.Find("Text").gameObject.GetComponent<Text>().fontSize = 20;
                InstructionImage.transform.Find("Text").gameObject.GetComponent<Text>().text = "Drop the Bomb when u are exactly above the enemy base";
            }
            if (i == 7)
            {
                InstructionImage.transform.Find("Text").gameObject.GetComponent<Text>().fontSize = 18;
                InstructionImage.transform.Find("Text").gameObject.GetComponent<Text>().text = "Enemy's Submarine is in your waters, Destroy immediately";
            }
            if (i == 8)
            {
                InstructionImage.transform.Find("Text").gameObject.GetComponent<Text>().fontSize = 22;
                InstructionImage.transform.Find("Text").gameObject.GetComponent<Text>().text = "Enemy's Ships is in your waters, Destroy them";
            }
            // Each call starts a separate five-second hide; a DisableImage started by an earlier
            // call still fires on its own schedule.
            StartCoroutine("DisableImage");

              
        }
        /// <summary>
        /// Uses scaled WaitForSeconds, so the countdown halts whenever timeScale is 0.
        /// </summary>
        IEnumerator TimeLeft()
        {
            while (true)
            {
                yield return new WaitForSeconds(1f);
                time -= 1;
                TimeText.text = time.ToString();
                // Trace: level 12 starts at 110, so after 110 ticks time reaches 0 and the fail
                // panel appears; the timeScale of 0 set here then halts this loop, so time stays
                // at 0.
                if(time==0)
                {
                    Time.timeScale = 0f;
                    LevelFail.SetActive(true);
                    AudioListener.volume = 0f;
                }
            }
        }

        IEnumerator DisableImage()
        {
            // Also scaled time, so the instruction stays up while timeScale is 0.
            yield return new WaitForSeconds(5f);
            InstructionImage.SetActive(false);

            // Find sees only active objects; each run hides at most one hand, checking the up hand
            // first.
            if(GameObject.Find("HandUpAnimated"))
                GameObject.Find("HandUpAnimated").SetActive(false);
            else if (GameObject.Find("HandDownAnimated"))
                GameObject.Find("HandDownAnimated").SetActive(false);

        }
        private bool IsLevelUnlock = false;
        /// <summary>
        /// Receives the remaining seconds from TimeLeft on each tick.
        /// </summary>
        public Text TimeText;
        int i = 0;
        public static bool IsNextLevelClick;
    }
}
