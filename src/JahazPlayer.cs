using UnityEngine;

public class JahazPlayer : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Any contact with "water" fails the level.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.CompareTag("water"))
        {
            print("oioi");
            GamePlay.Instance.LevelFail();
        }

    }
}
