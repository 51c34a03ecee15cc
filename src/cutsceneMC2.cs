/*
 * Shows twelve dialogue lines in sequence in one UI Text, using a coroutine started from Start.
 * Each line overwrites the previous one, and the last stays on screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class cutsceneMC2 : MonoBehaviour
{
    public string Message = "Ahn?! What was that?";
    public string Message2 = "Oh, uh… T-thank you…?"; 
    public string Message3 = "Is it just me, or is he always rhyming?"; 
    public string Message4 = "Ok, he's definitely rhyming."; 
    public string Message5 = "Wait…whoa? Hold on, slow down. What do you mean what you were “looking for”? Looking for what exactly?"; 
    public string Message6 = "“…of a lifetime…” what is he rambling about… at least he isn't rhyming anymore."; 
    public string Message7 = "Buh?! You mean ME?! An Olympic Athlete?";
    public string Message8 = "Oh I don’t know… I mean… I do love running and all, but I really haven’t put much thought into it, and I'm too busy with my current job at the moment…"; 
    public string Message9 = "Ok, I’ll do it!"; 
    /// <summary>
    /// The leading spaces in this line and the next two are part of the string, so they appear in
    /// the Text.
    /// </summary>
    public string Message10 = " I’m so excited! When do we start?"; 
    public string Message11 = " What? Now?!"; 
    public string Message12 = " Well..alright let me at least give my boss a heads up…"; 
    public Text responseText;  // Reference to the Text component for the response
    /// <summary>
    /// Starts false; Update sets it on the first Space press and it stays set.
    /// </summary>
    private bool hasResponded = false; // To track if the response has been displayed

    // Start is called before the first frame update
    void Start()
    {
        // Without a Text, the method returns before starting the coroutine, so no line is shown.
        if (responseText == null)
        {
            Debug.LogError("Please assign a Text component to the Response Text variable in the Unity Editor.");
            return;
        }

        // Start the coroutine to display messages with a delay
        StartCoroutine(DisplayMessages());

    }

    /// <summary>
    /// After a 2-second start, the second line waits 15 seconds; every later line follows 3 seconds
    /// after the one before. The lines therefore appear at 2, 17, 20, 23 and so on up to 47
    /// seconds.
    /// </summary>
    IEnumerator DisplayMessages()
    {
        yield return new WaitForSeconds(2f);
        UpdateResponseText(Message);

        yield return new WaitForSeconds(15f);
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

        yield return new WaitForSeconds(3f);
        UpdateResponseText(Message9);

        yield return new WaitForSeconds(3f);
        UpdateResponseText(Message10);

        yield return new WaitForSeconds(3f);
        UpdateResponseText(Message11);

        yield return new WaitForSeconds(3f);
        UpdateResponseText(Message12);

    }

    /// <summary>
    /// Space sets hasResponded only once.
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
    /// Replaces the Text contents with one message per call.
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
