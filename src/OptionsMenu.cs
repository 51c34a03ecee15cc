/*
 * Sets every AudioSource in musicSources to one fixed volume, targetVolume, whenever
 * SetMusicVolume is called, for example by a UI event.
 */
using UnityEngine;

public class OptionsMenu : MonoBehaviour
{
    public AudioSource[] musicSources;

    public void SetMusicVolume()
    {
        foreach (AudioSource source in musicSources)
        {
            source.volume = targetVolume;
        }
    }

    private float targetVolume = 0.1f;
}
