/*
 * Plays named clips on the Animation component of QuadBike. Start picks the resting clip by level:
 * levels 2 and 8 begin in "Sitting", every other level in "Idle". The public methods switch to a
 * turn, back or idle clip.
 */
using UnityEngine;

public class AnimControler : MonoBehaviour
{
    public GameObject QuadBike;


    void Start()
    {

        if (MainMenu.levelNo == 2 || MainMenu.levelNo == 8)
        {
            QuadBike.GetComponent<Animation>().Play("Sitting");
        }
        else
        {
            QuadBike.GetComponent<Animation>().Play("Idle");
        }
    }

    void Update()
    {

    }

    public void leftTurn()
    {
        QuadBike.GetComponent<Animation>().Play("LeftTurn");
    }

    public void rightTurn()
    {
        QuadBike.GetComponent<Animation>().Play("RightTurn");
    }

    public void leftBack()
    {
        QuadBike.GetComponent<Animation>().Play("LeftBack");
    }

    public void rightBack()
    {
        QuadBike.GetComponent<Animation>().Play("RightBack");
    }

    public void pointerUpMetod()
    {
        QuadBike.GetComponent<Animation>().Play("Idle");
    }

    /// <summary>
    /// The argument is trimmed and lower-cased, so " LeftTurn " matches "leftturn". Any other
    /// string does nothing, including the back clip names.
    /// </summary>
    public void pointerDownMethod(string str)
    {
        str = str.Trim();
        str = str.ToLower();

        switch (str)
        {
            case "leftturn":
                leftTurn();
                break;
            case "rightturn":
                rightTurn();
                break;
        }
    }

}
