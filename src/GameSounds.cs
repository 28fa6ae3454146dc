/*
 * Keeps the last-awoken instance in ins; plays the click clip once through audioSource.
 */
using UnityEngine;

public class GameSounds : MonoBehaviour
{
    public static GameSounds ins;
    public AudioSource audioSource;
    public AudioClip buttonClick;

    void Awake()
    {
        ins = this;
    }

    public void playButtonClick()
    {
        audioSource.PlayOneShot(buttonClick);
    }
}
