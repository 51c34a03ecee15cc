/*
 * Shows three dialogue lines in a UI Text and then loads the next scene in build order after a
 * transition animation. Pressing F skips ahead to the scene change at any time. Update watches
 * finishedTalk and the F key, and isLoading makes sure the scene load starts only once.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class badPlayer : MonoBehaviour
{
    public string Message = "Sorry, won't happen again.";
    public string Message2 = "What?!";
    public string Message3 = "...";
    public float transitionTime = 1f;
    public Text responseText;
    private bool hasResponded = false;
    private bool finishedTalk;
    private bool isLoading;
    public Animator transition;
    private int sceneIndex;

    private void Start()
    {
        // Read before the Text check, so the F-key skip still works even when no Text is assigned
        // and the dialogue never runs.
        sceneIndex = SceneManager.GetActiveScene().buildIndex;
        if (responseText == null)
        {
            Debug.LogError("Please assign a Text component to the Response Text variable in the Unity Editor.");
            return;
        }

        StartCoroutine(DisplayMessages());
    }

    private void Update()
    {
        // finishedTalk stays true on every frame after it is set, so without the isLoading guard a
        // new LoadScene coroutine would start each frame.
        if (!isLoading && (finishedTalk || Input.GetKeyDown(KeyCode.F)))
        {
            isLoading = true;
            StartCoroutine(LoadScene(sceneIndex + 1));
        }
    }

    /// <summary>
    /// Lines appear at 3, 7 and 12 seconds, and finishedTalk is set at 14, which triggers the scene
    /// change.
    /// </summary>
    IEnumerator DisplayMessages()
    {
        yield return new WaitForSeconds(3f);
        UpdateResponseText(Message);

        yield return new WaitForSeconds(4f);
        UpdateResponseText(Message2);

        yield return new WaitForSeconds(5f);
        UpdateResponseText(Message3);

        yield return new WaitForSeconds(2f);
        finishedTalk = true;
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
    /// animation can play before the scene loads. sceneIndex + 1 must exist in the build settings.
    /// </summary>
    IEnumerator LoadScene(int index)
    {
        transition.SetTrigger("Start");

        yield return new WaitForSeconds(transitionTime);
        SceneManager.LoadScene(index);
    }
}
