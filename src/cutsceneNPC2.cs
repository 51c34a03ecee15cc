/*
 * Shows eight dialogue lines in sequence in one UI Text, using a coroutine started from Start.
 * Each line overwrites the previous one, and the last stays on screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class cutsceneNPC2 : MonoBehaviour
{
    public string Message = "1,2,3 come along and run with me!";
    public string Message2 = "Hey-ho!";
    public string Message3 = "Saw you running from a distance, and I must say your running is beyond brilliance!";
    public string Message4 = "No appreciation must be said, as I'm the one who is mostly glad!";
    public string Message5 = "Because of you, I won’t have to explore any more! As I undoubtedly found what I was looking for!"; 
    public string Message6 = "Sorry, I forgot to introduce myself.";
    public string Message7 = "I’m Swiftie. ";
    public string Message8 = "Swiftie, the speedy, and I want to offer you the chance of a lifetime! ";
    public Text responseText;  // Reference to the Text component for the response
    /// <summary>
    /// Starts false; Update sets it on the first Space press and it is never reset.
    /// </summary>
    private bool hasResponded = false; // To track if the response has been displayed

    // Start is called before the first frame update
    void Start()
    {
        // A missing Text stops the method here, so the coroutine never starts and only the error
        // is logged.
        if (responseText == null)
        {
            Debug.LogError("Please assign a Text component to the Response Text variable in the Unity Editor.");
            return;
        }

        // Start the coroutine to display messages with a delay
        StartCoroutine(DisplayMessages());

    }

    /// <summary>
    /// After the first line at 1 second, each line follows 3 seconds later, giving 1, 4, 7, 10, 13,
    /// 16, 19 and 22 seconds.
    /// </summary>
    IEnumerator DisplayMessages()
    {
        yield return new WaitForSeconds(1f);
        UpdateResponseText(Message);

        yield return new WaitForSeconds(3f);
        UpdateResponseText(Message2);

        yield return new WaitForSeconds(3f);
        UpdateResponseText(Message3);

        yield return new WaitForSeconds(3f);
        UpdateResponseText(Message4);

        yield return new WaitForSeconds(3f);
        UpdateResponseText(Message5);

        yield return new WaitForSeconds(3f);
        UpdateResponseText(Message6);

        yield return new WaitForSeconds(3f);
        UpdateResponseText(Message7);

        yield return new WaitForSeconds(3f);
        UpdateResponseText(Message8);
    }

    /// <summary>
    /// Space sets hasResponded once; it has no other effect in this class.
    /// </summary>
    void Update()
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
    /// Replaces the Text contents with the given message.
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
