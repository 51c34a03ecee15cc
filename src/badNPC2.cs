/*
 * Shows five dialogue lines in sequence in one UI Text, using a coroutine started from Start once
 * the Text reference is confirmed. Each new line overwrites the last, so only one line is visible
 * at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class badNPC2 : MonoBehaviour
{
    public Text responseText;  // Reference to the Text component for the response
    /// <summary>
    /// Starts false; Update sets it on the first Space press and never resets it.
    /// </summary>
    private bool hasResponded = false; // To track if the response has been displayed
    public string Message = "So, about the meeting.";
    public string Message2 = "It was canceled."; 
    public string Message3 = "It was a meeting about your promotion."; 
    public string Message4 = "But you arrived too late. You're fired!";
    public string Message5 = "Time is money as they say but most importantly, you made me drink cold coffee!"; 
    private void Start()
    {
        
        // Returning here skips the coroutine, so a missing Text produces this single error and no
        // dialogue.
        if (responseText == null)
        {
            Debug.LogError("Please assign a Text component to the Response Text variable in the Unity Editor.");
            return;
        }

        // Start the coroutine to display messages with a delay
        StartCoroutine(DisplayMessages());
    }

    /// <summary>
    /// The delays accumulate: the lines appear at 2, 6, 11, 16 and 21 seconds, and the last one
    /// stays on screen.
    /// </summary>
    IEnumerator DisplayMessages()
    {
        yield return new WaitForSeconds(2f);
        UpdateResponseText(Message);

        yield return new WaitForSeconds(4f);
        UpdateResponseText(Message2);

        yield return new WaitForSeconds(5f);
        UpdateResponseText(Message3);

        yield return new WaitForSeconds(5f);
        UpdateResponseText(Message4);

        yield return new WaitForSeconds(5f);
        UpdateResponseText(Message5);
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            if (!hasResponded)
            {
                hasResponded = true;
            }
        }
    }

    /// <summary>
    /// Each call overwrites the whole Text with one message.
    /// </summary>
    private void UpdateResponseText(string message)
    {
        if (responseText != null)
        {
            responseText.text = message;
        }
        else
        {
            Debug.LogError("Text component not assigned to the Response Text variable.");
        }
    }
}
