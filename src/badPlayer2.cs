/*
 * Shows five dialogue lines in sequence in one UI Text. The first appears immediately, and the
 * rest follow on a coroutine timer started from Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class badPlayer2 : MonoBehaviour
{
    public string Message = "...good morning, Boss.";
    public string Message2 = "Yes?";
    public string Message3 = "Why?";
    public string Message4 = "Really?!";
    public string Message5 = "...";
    public Text responseText;  // Reference to the Text component for the response
    private bool hasResponded = false; // To track if the response has been displayed

    private void Start()
    {
        // There is no Text check here, so a missing Text logs one error per line: five in all.
        StartCoroutine(AcceptMeetingWithDelay());
    }

    IEnumerator AcceptMeetingWithDelay()
    {
        // This line is shown before the first wait, so it appears on the same frame as Start.
        UpdateResponseText(Message);

        // Counting from Start, the later lines appear at 3, 7, 12 and 18 seconds.
        yield return new WaitForSeconds(3f);
        UpdateResponseText(Message2);

        yield return new WaitForSeconds(4f);
        UpdateResponseText(Message3);

        yield return new WaitForSeconds(5f);
        UpdateResponseText(Message4);

        yield return new WaitForSeconds(6f);
        UpdateResponseText(Message5);
    }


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
