/*
 * Shows three dialogue lines in a UI Text and then loads the next scene in build order after a
 * transition animation. Pressing F jumps straight to the scene change. Update polls finishedTalk
 * and the F key, and isLoading keeps the load coroutine from starting more than once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class goodPlayer : MonoBehaviour
{
    public string Message = "Thank you! I appreciate it.";
    public string Message2 = "I'm looking forward to the meeting.";
    public string Message3 = "!!!";
    public float transitionTime = 1f;
    public Text responseText;  // Reference to the Text component for the response
    private bool hasResponded = false; // To track if the response has been displayed
    /// <summary>
    /// Set by the coroutine 5 seconds after the last line, which Update treats as the signal to
    /// change scene.
    /// </summary>
    private bool finishedTalk;
    private bool isLoading;
    public Animator transition;
    private int sceneIndex;
    void Start()
    {
        // Read before the Text check, so the F-key skip works even when the dialogue is skipped
        // for a missing Text.
        sceneIndex = SceneManager.GetActiveScene().buildIndex;
        if (responseText == null)
        {
            Debug.LogError("Please assign a Text component to the Response Text variable in the Unity Editor.");
            return;
        }

        StartCoroutine(DisplayMessages());
    }

    /// <summary>
    /// The lines appear at 2, 5 and 9 seconds, and finishedTalk is set at 14 seconds.
    /// </summary>
    IEnumerator DisplayMessages()
    {
        yield return new WaitForSeconds(2f);
        UpdateResponseText(Message);

        yield return new WaitForSeconds(3f);
        UpdateResponseText(Message2);

        yield return new WaitForSeconds(4f);
        UpdateResponseText(Message3);

        yield return new WaitForSeconds(5f);
        finishedTalk = true;
    }

    private void Update()
    {
        // finishedTalk remains true after it is set, so the isLoading guard is what limits the
        // load to one coroutine.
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
    /// Sets the "Start" trigger on the transition Animator, then waits transitionTime so the
    /// animation can run before index is loaded. index must be in the build settings.
    /// </summary>
    IEnumerator LoadScene(int index)
    {
        transition.SetTrigger("Start");

        yield return new WaitForSeconds(transitionTime);
        SceneManager.LoadScene(index);
    }
}
