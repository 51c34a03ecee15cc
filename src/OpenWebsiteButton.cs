/*
 * Opens websiteURL in the system's default browser when OpenWebsite is called.
 */
using UnityEngine;

public class OpenWebsiteButton : MonoBehaviour
{
    public string websiteURL = "https://games.example/rush-hour";

    public void OpenWebsite()
    {
        Application.OpenURL(websiteURL);
    }
}
