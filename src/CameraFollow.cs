using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform target; // Assign the target in the Unity editor
    public float smoothSpeed = 0.125f; // Adjust this value to control the smoothness of the camera movement
    public float offset; // Offset variable

    private Vector3 originalPosition; // Store the original position

    private void Start()
    {
        originalPosition = transform.position;
    }

    private void FixedUpdate()
    {
        if (target != null && target.position.y > offset)
        {
            float desiredY = target.position.y;

            Vector3 PosTarget = new Vector3(transform.position.x, desiredY, transform.position.z);

            Vector3 CameraPos = Vector3.Lerp(transform.position, PosTarget, smoothSpeed);

            transform.position = CameraPos;
        }
        else
        {
            Vector3 smoothedPosition = Vector3.Lerp(transform.position, originalPosition, smoothSpeed);
            transform.position = smoothedPosition;
        }
    }
}
