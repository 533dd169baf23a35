/*
 * Sets the attached audio volume to zero or one from the music setting, in Awake and again every
 * frame.
 */
using UnityEngine;

public class BackingTrack : MonoBehaviour
{
    void Awake()
    {
        //Handles mute
        if (!PlayerData.MusicOn())
            audio.volume = 0f;
        else
            audio.volume = 1f;
    }

    void Update()
    {
        //Handles mute
        if (!PlayerData.MusicOn())
            audio.volume = 0f;
        else
            audio.volume = 1f;
    }
}
