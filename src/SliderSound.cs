/*
 * Two handlers switch the zoom AudioSource component on and off.
 */
using UnityEngine;

public class SliderSound : MonoBehaviour
{
    public AudioSource ZoomSound;
    public void SoundOn()
    {
        ZoomSound.enabled = true;
    }

    public void SoundOff()
    {
        ZoomSound.enabled = false;
    }
}
