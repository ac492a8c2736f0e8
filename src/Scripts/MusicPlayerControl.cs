/*
 * Replays the AudioSource on this same object when a button is pressed.
 */
using UnityEngine;

/// <summary>
/// 背景音乐对象上的按键音
/// </summary>
public class MusicPlayerControl : MonoBehaviour
{
    public void playBtnAudio()
    {
        GetComponent<AudioSource>().Play();
    }
}
