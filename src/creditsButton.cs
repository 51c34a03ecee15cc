/*
 * Opens the configured web page in the platform's browser when OpenCredits is called, for example
 * by a UI button.
 */
using UnityEngine;

public class creditsButton : MonoBehaviour
{
    public string websiteURL = "https://pixabay.com/"; // Website to go to

    public void OpenCredits()
    {
        Application.OpenURL(websiteURL);
    }
}
