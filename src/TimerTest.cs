/*
 * Counts down the level's time limit and shows LevelFailPanel when it runs out. Start lets
 * LevelsTimer write the limit for MainMenu.levelNo into levelTime, then parses that text back as
 * the starting timer. Update subtracts frame time and rewrites the text with two digits. While the
 * component is disabled, Update does not run; WriteText enables it after the intro text.
 */
using UnityEngine;
using UnityEngine.UI; 
using System.Collections;

public class TimerTest : MonoBehaviour
{


    #region Instance
    public static TimerTest Instance;

    void Awake()
    {
        Instance = this;
    }
    #endregion Instance



    public Text levelTime;
    public float timer;
    bool isTimer;

    public GameObject LevelFailPanel;

    void Start()
    {
        LevelsTimer();
        // For a level number outside 1 to 10 the text keeps whatever it held before, and int.Parse
        // throws if that is not a whole number.
        timer = int.Parse(levelTime.text);
        isTimer = true;
    }

    void Update()
    {
        timer -= Time.deltaTime;
        // The "00" format rounds, so 0.4 already displays as "00"; a value of 100 shows as "100",
        // since extra integer digits are kept.
        levelTime.text = timer.ToString("00");


        // isTimer lets the failure fire only once. Once timeScale is 0, deltaTime is 0 and timer
        // stops changing.
        if (levelTime.text == "00" && isTimer)
        {
            print("Level is failed beacause time is finished.");
            isTimer = false;
            StartCoroutine(loadFail());
        }
    }

    IEnumerator loadFail()
    {
        Time.timeScale = 0;
        LevelFailPanel.SetActive(true);
        yield return new WaitForSeconds(2.1f);
    }

    /// <summary>
    /// Limits are whole seconds per level; for example, level 6 gets 133 and level 2 gets 45.
    /// </summary>
    public void LevelsTimer()
    {
        if (MainMenu.levelNo == 1)
        {
            levelTime.text = "60";
        }
        else if (MainMenu.levelNo == 2)
        {
            levelTime.text = "45";
        }
        else if (MainMenu.levelNo == 3)
        {
            levelTime.text = "60";
        }
        else if (MainMenu.levelNo == 4)
        {
            levelTime.text = "100";
        }
        else if (MainMenu.levelNo == 5)
        {
            levelTime.text = "95";
        }
        else if (MainMenu.levelNo == 6)
        {
            levelTime.text = "133";
        }
        else if (MainMenu.levelNo == 7)
        {
            levelTime.text = "58";
        }
        else if (MainMenu.levelNo == 8)
        {
            levelTime.text = "63";
        }
        else if (MainMenu.levelNo == 9)
        {
            levelTime.text = "60";
        }
        else if (MainMenu.levelNo == 10)
        {
            levelTime.text = "100";
        }
    }
}
