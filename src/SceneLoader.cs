/*
 * Ends a level in one of two ways: when the player enters this object's trigger it loads the next
 * scene in build order, and once the timer's value drops below zero it loads timeUpSceneIndex.
 * Both go through the same coroutine, which fires the transition animation and waits
 * transitionTime before loading.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneLoader : MonoBehaviour
{
    public int timeUpSceneIndex = 9; // endgame/time up scene index when time runs out
    private int sceneIndex;
    private bool isLoading = false;

    public float transitionTime = 1f;
    public Animator transition;

    public CountdownTimer timerScript;
    
    
    void Start()
    {
        sceneIndex = SceneManager.GetActiveScene().buildIndex; 
    }
    void Update()
    {
        if(timerScript.getCurerentTime() < 0f && !isLoading)
        {
            isLoading = true;
            // When the active build index is above 9, the failure target is changed to scene 0.
            if(sceneIndex > 9)
            {
                timeUpSceneIndex = 0; // just goes to main menu when the player fails in the final level
            }
            StartCoroutine(LoadScene(timeUpSceneIndex));
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.CompareTag("Player") && !isLoading)
        {
            isLoading = true;
            StartCoroutine(LoadScene(sceneIndex + 1));
        }
    }

    IEnumerator LoadScene(int index) //coroutine used to transition scene
    {
        transition.SetTrigger("Start");

        yield return new WaitForSeconds(transitionTime);

        SceneManager.LoadScene(index);
    }
}
