/*
 * Types the intro string for the level into textArea one character at a time. When it is done, it
 * hides the panel, starts the level through LevelSeletion.Instance.selectLevel and enables the
 * TimerTest countdown. selectStringMethod picks the string from MainMenu.levelNo and DisplayTimer
 * types it. Update notices the end and runs loadLevel_afterText once; ClosePanel does the same
 * handover at once. Other code can set the static isText to restart the typing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class WriteText : MonoBehaviour
{
    public TimerTest myTimer;
    public GameObject TextPanel;
    public GameObject mysound;
    public GameObject typeWriterSoud;
    public static bool isLevel;

    public Text textArea;
    public string[] strings;
    /// <summary>
    /// Static, so it keeps its value across scene loads. A level number outside 1 to 10 reuses the
    /// previous index, which is 0 on first use.
    /// </summary>
    public static int stringIndex;
    int characterIndex;

    public float speed = 0.1f;


    void Start()
    {
        selectStringMethod();
        // myLength is read once here and is not updated when typing restarts.
        myLength = strings[stringIndex].Length;
        isText = false;
        textArea.text = null;
        StartCoroutine(DisplayTimer());
        typeWriterSoud.SetActive(true);
        isLevel = true;
    }

    IEnumerator DisplayTimer()
    {
        // The loop runs characterIndex from 0 through Length. For "Hi" it shows "", "H" and "Hi"
        // and ends with characterIndex at 3, one past the length, which is what Update waits for.
        while (characterIndex <= strings[stringIndex].Length)
        {
            yield return new WaitForSeconds(speed);
            textArea.text = strings[stringIndex].Substring(0, characterIndex);
            characterIndex++;
        }
        yield break;
    }


    public static bool isText = false;
    int myLength;

    void Update()
    {
        // isLevel limits this handover to a single run; a later restart through isText types the
        // text again but does not start the level again.
        if (characterIndex > myLength && isLevel)
        {
            isLevel = false;
            typeWriterSoud.SetActive(false);

            StartCoroutine(loadLevel_afterText());
        }

        if (isText)
        {
            isText = false;

            textArea.text = null;

            // Resetting to 0 before starting a new DisplayTimer makes the typing begin again from
            // the first character.
            characterIndex = 0;
            StartCoroutine(DisplayTimer());
        }
    }
    IEnumerator loadLevel_afterText()
    {
        yield return new WaitForSeconds(2f);
        mysound.SetActive(true);
        TextPanel.SetActive(false);

        LevelSeletion.Instance.selectLevel();
        myTimer.enabled = true;

    }
    private void selectStringMethod()
    {
        // Levels 1 to 10 map to indexes 0 to 9, so strings needs at least ten entries.
        if (MainMenu.levelNo == 1)
        {
            stringIndex = 0;
        }

        else if (MainMenu.levelNo == 2)
        {
            stringIndex = 1;
        }
        else if (MainMenu.levelNo == 3)
        {
            stringIndex = 2;
        }
        else if (MainMenu.levelNo == 4)
        {
            stringIndex = 3;
        }
        else if (MainMenu.levelNo == 5)
        {
            stringIndex = 4;
        }
        else if (MainMenu.levelNo == 6)
        {
            stringIndex = 5;
        }
        else if (MainMenu.levelNo == 7)
        {
            stringIndex = 6;
        }
        else if (MainMenu.levelNo == 8)
        {
            stringIndex = 7;
        }
        else if (MainMenu.levelNo == 9)
        {
            stringIndex = 8;
        }
        else if (MainMenu.levelNo == 10)
        {
            stringIndex = 9;
        }
    }



    /// <summary>
    /// Skips the rest of the typing; clearing isLevel and stopping a pending loadLevel_afterText keep
    /// the level from starting a second time.
    /// </summary>
    public void ClosePanel()
    {
        isLevel = false;
        // This also halts DisplayTimer, leaving whatever text was typed so far on screen.
        StopAllCoroutines();
        typeWriterSoud.SetActive(false);

        mysound.SetActive(true);
        TextPanel.SetActive(false);

        LevelSeletion.Instance.selectLevel();
        myTimer.enabled = true;
    }

}
