/*
 * Pauses all audio while this component is enabled and resumes it when disabled.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
    private void OnEnable()
    {
        AudioListener.pause = true;
    }

    private void OnDisable()
    {
        AudioListener.pause = false;
    }

}
