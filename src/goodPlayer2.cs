/*
 * Shows six dialogue lines in sequence in one UI Text, using a coroutine started from Start. Each
 * line replaces the previous one, and the last one stays on screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class goodPlayer2 : MonoBehaviour
{
    public string Message = "Good morning, boss!";
    public string Message2 = "I was caught up in some traffic. It's rush hour, after all…";
    public string Message3 = "You know how it is.";
    public string Message4 = "...";
    public string Message5 = "...no.";
    public string Message6 = "Yes, Boss!";

    public Text responseText;  // Reference to the Text component for the response
    private bool hasResponded = false; // To track if the response has been displayed

    void Start()
    {
        // Starts the coroutine without checking responseText, so a missing Text logs one error per
        // line: six in all.
        StartCoroutine(DisplayMessages());
    }


    /// <summary>
    /// The waits add up, so the lines appear at 1, 4, 6, 9, 12 and 15 seconds of scaled game time.
    /// </summary>
    IEnumerator DisplayMessages()
    {
        yield return new WaitForSeconds(1f);
        UpdateResponseText(Message);

        yield return new WaitForSeconds(3f);
        UpdateResponseText(Message2);

        yield return new WaitForSeconds(2f);
        UpdateResponseText(Message3);

        yield return new WaitForSeconds(3f);
        UpdateResponseText(Message4);

        yield return new WaitForSeconds(3f);
        UpdateResponseText(Message5);

        yield return new WaitForSeconds(3f);
        UpdateResponseText(Message6);
    }


    /// <summary>
    /// Overwrites the Text with one message; when the Text is missing, it logs an error instead.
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
