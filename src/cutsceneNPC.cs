/*
 * Shows ten dialogue lines in a UI Text, then loads the next scene in build order behind a
 * transition animation. Pressing F skips to the scene change at any time. Update watches
 * finishedTalk and the F key, and isLoading ensures only one load coroutine ever starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class cutsceneNPC : MonoBehaviour
{
    public string Message = "Hello there!!!";
    public string Message2 = "Oh! I'm so sorry cutie… I didn't mean to startle you!";
    public string Message3 = "Well in that case, I just wanted to tell you about this amazing opportunity we are having in the place where I work: the LANRORIX Casino!";
    public string Message4 = "Filled with the best slot machines, table games, card games, you name it!";
    public string Message5 = "And we are looking for someone to be our new card Dealer! What do you think?";
    public string Message6 = "Wait! Before you say something else! Let me just say in advance that whatever you're getting in this job we MAKE SURE you get paid more in our place."; 
    public string Message7 = "Plus, no working extra hours, Compensation package included, and spend a little bit more time with me if you say yes…";
    public string Message8 = "So what do you say? Maybe you can join us for a f-u-n time?? "; 
    public string Message9 = "Oh wonderful! I am so excited that you're on board!"; 
    public string Message10 = "Here is everything you need to know! ";
    public float transitionTime = 1f;
    public Text responseText;  // Reference to the Text component for the response
    private bool hasResponded = false; // To track if the response has been displayed
    /// <summary>
    /// Set together with the last line, so Update begins the scene change on the next frame.
    /// </summary>
    private bool finishedTalk;
    /// <summary>
    /// Once true it is never cleared, so the scene load starts at most once.
    /// </summary>
    private bool isLoading;
    public Animator transition;
    private int sceneIndex;

    // Start is called before the first frame update
    void Start()
    {
        // Read before the Text check, so the F-key skip still works when no Text is assigned.
        sceneIndex = SceneManager.GetActiveScene().buildIndex;
        if (responseText == null)
        {
            Debug.LogError("Please assign a Text component to the Response Text variable in the Unity Editor.");
            return;
        }

        // Start the coroutine to display messages with a delay
        StartCoroutine(DisplayMessages());

    }

    /// <summary>
    /// The lines appear at 1, 3, 6, 9, 12, 15, 18, 21, 33 and 42 seconds. The two longer gaps of 12
    /// and 9 seconds come before the last two lines.
    /// </summary>
    IEnumerator DisplayMessages()
    {
        yield return new WaitForSeconds(1f);
        UpdateResponseText(Message);

        yield return new WaitForSeconds(2f);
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

        yield return new WaitForSeconds(12f);
        UpdateResponseText(Message9);

        yield return new WaitForSeconds(9f);
        UpdateResponseText(Message10);
        // Because this flag is set on the same frame as the final line, that line is visible only
        // for about transitionTime, 1 second by default, before the scene changes.
        finishedTalk = true;

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            if (!hasResponded)
            {
                hasResponded = true;
            }
        }
        // Either condition alone starts the load, and the isLoading guard stops finishedTalk,
        // which stays true, from starting one coroutine per frame.
        if (!isLoading && (finishedTalk || Input.GetKeyDown(KeyCode.F)))
        {
            isLoading = true;
            StartCoroutine(LoadScene(sceneIndex + 1));  
        }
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
    /// <summary>
    /// Triggers "Start" on the transition Animator, then waits transitionTime before loading index.
    /// index must be a valid build index, or the load fails.
    /// </summary>
    IEnumerator LoadScene(int index)
    {
        transition.SetTrigger("Start");

        yield return new WaitForSeconds(transitionTime);
        SceneManager.LoadScene(index);
    }
}
