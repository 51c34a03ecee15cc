/*
 * Starts this object's AudioSource when the scene begins and lets its volume be changed later
 * through SetVolume; both steps do nothing if no AudioSource is attached.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    private AudioSource audioSource;

    void Start()
    {
        // Get the AudioSource component attached to this GameObject
        audioSource = GetComponent<AudioSource>();

        // Check if the AudioSource component exists
        if (audioSource != null)
        {
            // Play the background music
            audioSource.Play();
        }
    }

    public void SetVolume(float volume)
    {
        if (audioSource != null)
        {
            audioSource.volume = volume;
        }
    }
}
