/*
 * Shows thirteen dialogue lines in a UI Text, then loads the next scene in build order behind a
 * transition animation. Pressing F skips to the scene change at any time. finishedTalk and
 * isLoading link the coroutine to Update, so the load starts exactly once, either when the talk
 * ends or when F is pressed.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class cutsceneNPC3 : MonoBehaviour
{
    public string Message = "I’m one of the recruiters of the 2024 Olympics happening in Clawcrest and we would LOVE to have you on board!";
    public string Message2 = "Yes you!! I assure you. I have never seen ANYONE run like that before!";
    public string Message3 = "Believe me, with the right training and practice I would make you one of the best out there!";
    public string Message4 = "Nonsense! Job?! If you came with me, you wouldn’t even need a job! We would take care of all your expenses for you!"; 
    public string Message5 = "Plus, you would be doing what you love and with people who share your passion and level of excitement for it!"; 
    public string Message6 = "Trust me on this: you wouldn’t wanna miss that opportunity!"; 
    public string Message7 = "Amazing! I promise you won’t regret this!";
    public string Message8 = "We’re gonna be the best duo to ever exist! ";
    public string Message9 = "Right now champ!"; 
    public string Message10 = "Of course, you’re gonna want to start as soon as you can if you ever wanna reach the levels of super man!";
    public string Message11 = "You’re gonna want to start as soon as possible in order for you to be invincible!";
    public string Message12 = "Sure thing sport!"; 
    public string Message13 = "Just don’t take too much time, so we can start our work!";
    public float transitionTime = 1f;
    public Text responseText;  // Reference to the Text component for the response
    private bool hasResponded = false; // To track if the response has been displayed
    /// <summary>
    /// Set on the same frame as the last line; Update picks it up and starts the load.
    /// </summary>
    private bool finishedTalk;
    /// <summary>
    /// Guards LoadScene so it starts only once; it is never cleared.
    /// </summary>
    private bool isLoading;
    public Animator transition;
    private int sceneIndex;

    void Start()
    {
        // Read before the Text check, so F still advances the scene when there is no Text.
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
    /// The first line waits 25 seconds and the second 13 more; after that each line follows 3
    /// seconds apart. The lines appear at 25, 38, 41, 44 and so on up to 71 seconds.
    /// </summary>
    IEnumerator DisplayMessages()
    {
        yield return new WaitForSeconds(25f);
        UpdateResponseText(Message);

        yield return new WaitForSeconds(13f);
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

        yield return new WaitForSeconds(3f);
        UpdateResponseText(Message13);
        // Because this flag is set with the final line, that line stays visible only for about
        // transitionTime before the new scene replaces it.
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
        // finishedTalk stays true after it is set, so isLoading is what stops a new LoadScene
        // coroutine from starting every frame.
        if (!isLoading && (finishedTalk || Input.GetKeyDown(KeyCode.F)))
        {
            isLoading = true;
            StartCoroutine(LoadScene(sceneIndex+1));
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
    /// Sets the "Start" trigger on the transition Animator, waits transitionTime (1 second by
    /// default), then loads index, which must exist in the build settings.
    /// </summary>
    IEnumerator LoadScene(int index)
    {
        transition.SetTrigger("Start");

        yield return new WaitForSeconds(transitionTime);
        SceneManager.LoadScene(index);
    }
}
