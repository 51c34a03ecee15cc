/*
 * Counts down from totalTime each frame and shows it as minutes and seconds, turning the text
 * yellow at yellowTime and red at redTime, with a warning sound restarted whenever it stops. At
 * zero it shows 00:00 and then holds the value at -1, which getCurerentTime exposes to other
 * scripts.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountdownTimer : MonoBehaviour
{
    public float totalTime = 45f; // Total time in seconds
    public float yellowTime = 25f; // Time at which the timer turns yellow
    public float redTime = 10f;    // Time at which the timer turns red
    private float currentTime;
    public Text timerText;

    public AudioSource audioSource;

    void Start()
    {
        currentTime = totalTime;

        if(audioSource == null)
        {
            audioSource = GetComponent<AudioSource>();
        }
        audioSource.Stop();


    }

    void Update()
    {
        if (currentTime > 0)
        {
            UpdateTimerText();
            currentTime -= Time.deltaTime;

            // Check if the timer should turn yellow or red
            if (currentTime <= yellowTime && currentTime > redTime)
            {
                timerText.color = Color.yellow;
                audioSource.Stop();
            }
            else if (currentTime <= redTime && currentTime > 0)
            {
                timerText.color = Color.red;
                PlayTimeRunningSound();
            }
        }
        else // for the scene loader when time runs out
        {
            // Time's up! Display the final timer value as "00:00"
            currentTime = 0f;
            UpdateTimerText();
            // Because -1 is not above zero, every later frame lands in this branch again and keeps
            // the value at -1.
            currentTime = -1f; // sets the current timer to -1 so that the scene loader registers the failure
            
        }
    }

    void UpdateTimerText()
    {
        // Example: 75.4 seconds gives 1 minute and 15 seconds, shown as 01:15; the 00 format pads
        // each part to two digits.
        int minutes = Mathf.FloorToInt(currentTime / 60);
        int seconds = Mathf.FloorToInt(currentTime % 60);
        timerText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
    }

    void PlayTimeRunningSound()
    {
        if (!audioSource.isPlaying)
        {
            audioSource.Play();
        }
    }

    public float getCurerentTime()
    {
        return currentTime;
    }
}
