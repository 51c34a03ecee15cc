/*
 * Plays an intro slideshow: a coroutine started in Start shows each sprite in order on the UI
 * image, waiting interval seconds between them, then sets a finished flag. Update watches that
 * flag and, once it is set, fires the transition trigger, waits transitionTime and loads the next
 * scene in build order.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ImageLoader : MonoBehaviour
{
    public Image imageDisplay; // Reference to the UI Image component
    public Sprite[] images; // Array of Sprite images
    

    public float interval = 5f; // Time interval between image displays
    private int currentImageIndex = 0;
    private bool finished = false;
    private bool isLoading = false;

    private int sceneIndex;

    public float transitionTime = 1f;
    public Animator transition;

    void Start()
    {
        sceneIndex = SceneManager.GetActiveScene().buildIndex;

        StartCoroutine(DisplayImagesWithInterval());
    }

    void Update()
    {
        if(finished == true && !isLoading)
        {
            isLoading = true;
            StartCoroutine(LoadScene(sceneIndex + 1));
        }
    }

    IEnumerator DisplayImagesWithInterval()
    {
        finished = false;
        
        // With an empty images array the loop never runs, so finished is set straight away and the
        // next scene loads without any image shown.
        while (currentImageIndex < images.Length)
        {
           

            imageDisplay.sprite = images[currentImageIndex]; // Assign the next image sprite to the UI Image component
            currentImageIndex++; // Increment the current image index

            yield return new WaitForSeconds(interval); // Wait for the specified interval

        }

        finished = true;

    }

   

   
    IEnumerator LoadScene(int index)
    {
        transition.SetTrigger("Start");

        yield return new WaitForSeconds(transitionTime);

        SceneManager.LoadScene(index);
    }

}
