/*
 * Shows three dialogue lines in sequence in one UI Text, using a coroutine started from Start
 * after checking that the Text is assigned. Each line replaces the previous one, and the last
 * stays on screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class goodNPC : MonoBehaviour
{
    public string Message = "Congratulations for arriving on time!";
    public string Message2 = "The boss has planned a meeting with you."; 
    public string Message3 = "Maybe you'll get a raise in your salary!"; 
    public Text responseText;  // Reference to the Text component for the response

    // Start is called before the first frame update
    void Start()
    {
        // Returning before StartCoroutine means a missing Text yields this one error and no lines.
        if (responseText == null)
        {
            Debug.LogError("Please assign a Text component to the Response Text variable in the Unity Editor.");
            return;
        }

        // Start the coroutine to display messages with a delay
        StartCoroutine(DisplayMessages());

    }

    /// <summary>
    /// The waits accumulate, so the lines appear at 1, 1+3=4 and 4+4=8 seconds of scaled game time.
    /// </summary>
    IEnumerator DisplayMessages()
    {
        yield return new WaitForSeconds(1f);
        UpdateResponseText(Message);

        yield return new WaitForSeconds(3f);
        UpdateResponseText(Message2);

        yield return new WaitForSeconds(4f);
        UpdateResponseText(Message3);

    }

    /// <summary>
    /// Overwrites the whole Text with one message per call.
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
