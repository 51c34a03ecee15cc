/*
 * Shows five dialogue lines in sequence in one UI Text, using a coroutine started from Start. Each
 * line overwrites the previous one, and the final line remains.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class goodNPC2 : MonoBehaviour
{
    public string Message = "Oh! You made it in time!";
    public string Message2 = "I was just about to call you for a meeting.";
    public string Message3 = "No, I don't!"; 
    public string Message4 = "Don't you have a private helicopter like me?"; 
    public string Message5 = "Is that so? Well, let me promote you so you can get one for yourself, ok?";  
    public Text responseText;  // Reference to the Text component for the response
    /// <summary>
    /// Starts false; Update sets it on the first Space press and never clears it.
    /// </summary>
    private bool hasResponded = false; // To track if the response has been displayed

    // Start is called before the first frame update
    void Start()
    {
        // If no Text is assigned, the method returns before the coroutine, so nothing is
        // displayed.
        if (responseText == null)
        {
            Debug.LogError("Please assign a Text component to the Response Text variable in the Unity Editor.");
            return;
        }

        // Start the coroutine to display messages with a delay
        StartCoroutine(DisplayMessages());

    }

    /// <summary>
    /// After the first line at 2 seconds, each line follows 3 seconds later, giving 2, 5, 8, 11 and
    /// 14 seconds.
    /// </summary>
    IEnumerator DisplayMessages()
    {
        yield return new WaitForSeconds(2f);
        UpdateResponseText(Message);

        yield return new WaitForSeconds(3f);
        UpdateResponseText(Message2);

        yield return new WaitForSeconds(3f);
        UpdateResponseText(Message3);

        yield return new WaitForSeconds(3f);
        UpdateResponseText(Message4);

        yield return new WaitForSeconds(3f);
        UpdateResponseText(Message5);
    }

    void Update()
    {
        // GetKeyDown fires only on the frame Space is pressed, and only the first press changes
        // the flag.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            if (!hasResponded)
            {
                hasResponded = true;
            }
        }
    }

    /// <summary>
    /// Replaces the Text with a single message.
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
