/*
 * Makes a platform fall away after the player lands on it: the first contact starts a
 * shakeDuration countdown, when it runs out the platform moves down at dropSpeed, and dropDelay
 * seconds later the object is destroyed.
 */
using UnityEngine;

public class ShakePlat : MonoBehaviour
{
    public float shakeDuration = 0.5f;
    public float dropSpeed = 5f;
    public float dropDelay = 0.3f;

    private GameObject visualShakeObject;
    private float shakeTimer;
    private bool shaking;
    private bool isDropping;

    void Update()
    {
        if (isDropping)
        {
            transform.Translate(Vector3.down * dropSpeed * Time.deltaTime);
        }
        else if (shaking && shakeTimer > 0f)
        {
            shakeTimer -= Time.deltaTime;
            if (shakeTimer <= 0f)
            {
                isDropping = true;
                Invoke("DestroyObject", dropDelay);
            }
        }
        
       
    }

    private void DestroyObject()
    {
        Destroy(gameObject);
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if(other.gameObject.CompareTag("Player"))
        {
            Debug.Log("COLLISION");
            // A new contact before the countdown ends restarts it, so bouncing on the platform can
            // delay the drop.
            shakeTimer = shakeDuration;
            shaking = true;
        }
    }
}
