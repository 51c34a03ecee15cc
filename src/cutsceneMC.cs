using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows six dialogue lines in sequence in one UI Text, using a coroutine started from Start. Each
/// line replaces the previous one, and the last stays on screen.
/// </summary>
public class cutsceneMC : MonoBehaviour
{
    public string Message = "O - oh… it's okay! Y- you just caught me off guard, that's all.";
    public string Message2 = "Well…";
    public string Message3 = "Oh, um… did she wink at me…?";
    public string Message4 = "And she wants me to work in the place where she works?!"; 
    public string Message5 = "!”#$%&"; 
    public string Message6 = "Yyy- yes! I'll take it!"; 
    public Text responseText;  // Reference to the Text component for the response
    /// <summary>
    /// Starts false; Update sets it on the first Space press and never clears it.
    /// </summary>
    private bool hasResponded = false; // To track if the response has been displayed


    // Start is called before the first frame update
    void Start()
    {
        // When there is no Text, the method returns before the coroutine starts, so none of the
        // six lines are shown.
        if (responseText == null)
        {
            Debug.LogError("Please assign a Text component to the Response Text variable in the Unity Editor.");
            return;
        }

        // Start the coroutine to display messages with a delay
        StartCoroutine(DisplayMessages());

    }

    /// <summary>
    /// The waits add up, so the lines appear at 4, 13, 23, 28, 32 and 36 seconds of scaled game
    /// time.
    /// </summary>
    IEnumerator DisplayMessages()
    {
        yield return new WaitForSeconds(4f);
        UpdateResponseText(Message);

        yield return new WaitForSeconds(9f);
        UpdateResponseText(Message2);

        yield return new WaitForSeconds(10f);
        UpdateResponseText(Message3);

        yield return new WaitForSeconds(5f);
        UpdateResponseText(Message4);

        yield return new WaitForSeconds(4f);
        UpdateResponseText(Message5);

        yield return new WaitForSeconds(4f);
        UpdateResponseText(Message6); 
    }

    void Update()
    {
        // GetKeyDown is true only on the frame the key goes down, so holding Space counts once.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            if (!hasResponded)
            {
                hasResponded = true;
            }
        }
    }

    /// <summary>
    /// Overwrites the Text with one message; the else branch cannot be reached from the coroutine
    /// because Start already checked the reference.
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
