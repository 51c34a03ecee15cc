/*
 * Moves a platform back and forth along a straight line: Start creates empty start and end marker
 * objects, with the end placed dist units right of or above the platform's starting position, and
 * Update lerps between them.
 */
using UnityEngine;

public class PlatformMov : MonoBehaviour
{
    public Transform platform;
    public float speed = 5f;
    public float dist = 5f;

    Transform startPoint;
    Transform endPoint;

    public bool isHorizontal;

    private void Start()
    {
        startPoint = new GameObject("StartPoint").transform; // creates the game object for the start
        endPoint = new GameObject("EndPoint").transform; // creates the game object for the end

        startPoint.position = platform.position; // grabs the pos of platform

        if(isHorizontal)
        {
            endPoint.position = new Vector2(startPoint.position.x + dist, startPoint.position.y); // sets the endpoint's pos to a relative pos from start point using the dist variable
        }
        else
        {
            endPoint.position = new Vector2(startPoint.position.x, startPoint.position.y + dist);
        }
        
    }

    private void Update()
    {
        // PingPong turns elapsed time into a factor that runs 0 to 1 and back; example: speed 5
        // and dist 5 give one full sweep per second, so the platform travels at speed units per
        // second whatever dist is.
        float t = Mathf.PingPong(Time.time * speed / dist, 1f);
        platform.position = Vector2.Lerp(startPoint.position, endPoint.position, t);
    }

    private void OnDrawGizmos()
    {
        if (platform != null && startPoint != null && endPoint != null)
        {
            Gizmos.DrawLine(platform.transform.position, startPoint.transform.position);
            Gizmos.DrawLine(platform.transform.position, endPoint.transform.position);
        }
    }
}
