/*
 * Shows three dialogue lines one after another in a single UI Text. A coroutine started from Start
 * drives them, and each line replaces the previous one.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class badNPC : MonoBehaviour
{
    public string Message = "You got here too late.";
    public string Message2 = "The Boss even had his coffee go cold...";
    public string Message3 = "You can still go to the meeeting but don't get your hopes up...";    
    public Text responseText;
    private bool hasResponded = false;

    private void Start()
    {
        // When the Text is missing, the coroutine is never started, so no line appears and only
        // this error is logged.
        if (responseText == null)
        {
            Debug.LogError("Please assign a Text component to the Response Text variable in the Unity Editor.");
            return;
        }

        StartCoroutine(DisplayMessages());
    }

    /// <summary>
    /// Each wait counts from the previous line, so the delays add up: lines appear at 2, 2+3=5 and
    /// 5+4=9 seconds of scaled game time.
    /// </summary>
    IEnumerator DisplayMessages()
    {
        yield return new WaitForSeconds(2f);
        UpdateResponseText(Message);

        yield return new WaitForSeconds(3f);
        UpdateResponseText(Message2);

        yield return new WaitForSeconds(4f);
        UpdateResponseText(Message3);
    }

    private void Update()
    {
        // Sets hasResponded on the first Space press; later presses change nothing.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            if (!hasResponded)
            {
                hasResponded = true;
            }
        }
    }



    /// <summary>
    /// Assigning text replaces the previous line instead of appending to it.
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
