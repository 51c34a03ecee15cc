/*
 * Menu button handlers: StartGame fires the transition animation, waits transitionTime and loads
 * the scene after the current one in build order, while QuitGame exits the application.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    private int sceneIndex;

    public float transitionTime = 5f;
    public Animator transition;

    void Start()
    {
        sceneIndex = SceneManager.GetActiveScene().buildIndex;
    }
    public void StartGame()
    {
        StartCoroutine(LoadScene(sceneIndex + 1));
    }

    public void QuitGame()
    {
        Debug.Log("I QUIT!!!");
        // Application.Quit has no effect inside the editor, so only the log shows there.
        Application.Quit();
    }

    IEnumerator LoadScene(int index)
    {
        transition.SetTrigger("Start");

        yield return new WaitForSeconds(transitionTime);

        SceneManager.LoadScene(index);
    }

}
