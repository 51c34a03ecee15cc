/*
 * Moves an enemy left and right along x around the point where it started, mirroring its sprite at
 * each turn. While a 2D collision is in progress it stops, plays a stop animation and shows a
 * dialogue line in a UI Text, which is cleared after displayDuration seconds. Patrol resumes when
 * the collision ends. The isLocked flag is the state shared between the collision callbacks and
 * Update, and foxType selects which set of animation state names Animate plays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnemyMovement : MonoBehaviour
{
    public float speed = 1f;
    public float patrolDistance = 0.5f; // Distance to patrol left and right
    public string dialogue = "Are you tired of this company?"; // Dialogue to display
    public int foxType;
    public float displayDuration = 3f; // Duration to display the dialogue
    public float lockInterval = 2f; // Interval to lock enemy in place
    public Text dialogueText; // Reference to Text component

    /// <summary>
    /// Starts false, so the first leg goes left toward originalPosition.x - patrolDistance.
    /// </summary>
    private bool isMovingRight = false;
    /// <summary>
    /// Captured once in Start, so the turning points stay fixed while the enemy moves; e.g. start x
    /// = 2 with patrolDistance 0.5 turns at 2.5 and 1.5.
    /// </summary>
    private Vector3 originalPosition;
    private Vector3 currentPosition;
    private bool inDialogueRange = false;
    /// <summary>
    /// Set by OnCollisionEnter2D and cleared only by OnCollisionExit2D; while it is true, Update
    /// skips Patrol entirely.
    /// </summary>
    private bool isLocked = false;
    public Animator animator;


    void Start()
    {
        originalPosition = transform.position;
        // Replaces any Animator assigned in the inspector with the one on this same GameObject.
        // Animate uses it from the first Update onward, so the object needs an Animator.
        animator =GetComponent<Animator>();
    }

    void Update()
    {
        if (!isLocked)
        {
           
            Patrol();
        }
    }

    private void Patrol()
    {
        Animate("Move");
        if (isMovingRight)
        {
            // Multiplying by Time.deltaTime makes speed a distance per second; e.g. speed 1 at 60
            // fps moves about 0.0167 units per frame.
            transform.Translate(Vector2.right * speed * Time.deltaTime);
            // The >= test, like <= on the left leg, also catches a step that overshoots the bound,
            // so the direction still reverses.
            if (transform.position.x >= originalPosition.x + patrolDistance)
            {
                isMovingRight = false;
                Flip();
            }
        }
        else
        {
            transform.Translate(-Vector2.right * speed * Time.deltaTime);
            if (transform.position.x <= originalPosition.x - patrolDistance)
            {
                isMovingRight = true;
                Flip();
            }
        }
    }

    /// <summary>
    /// Each turn negates localScale.x, so the sprite and its children alternate between mirrored
    /// and unmirrored.
    /// </summary>
    private void Flip()
    {

        // Reverse local scale on the x-axis
        Vector3 currentScale = transform.localScale;
        currentScale.x *= -1;
        transform.localScale = currentScale;
    }

    private void DisplayDialogue()
    {
        if (dialogueText != null)
        {
            dialogueText.text = dialogue;
            // Invoke finds HideDialogue by its string name, so renaming that method stops the text
            // from being cleared.
            Invoke("HideDialogue", displayDuration);
        }
        else
        {
            Debug.LogError("Text component not assigned to the dialogueText variable.");
        }
    }

    private void HideDialogue()
    {
        if (dialogueText != null)
        {
            dialogueText.text = ""; // Clear the text to hide the dialogue
        }
    }

    /// <summary>
    /// Runs for any collider that touches this body, because there is no check on which object it
    /// is.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D other)
    {
        isLocked = true;
        Animate("IDLE");
        DisplayDialogue();
        StartCoroutine(LockEnemy());
    }
    /// <summary>
    /// Any keyword other than "IDLE" plays the moving state. A foxType outside 1 to 3 plays
    /// nothing; e.g. foxType 0 leaves the current animation unchanged.
    /// </summary>
    private void Animate(string keyWord)
    {
        if (foxType == 1)
        {
            if (keyWord == "IDLE")
            {
                animator.Play("Fox_Stop");
            }
            else
            {
                animator.Play("Fox_Idle");
            }
        }
        else if (foxType == 2)
        {

            if (keyWord == "IDLE")
            {
                animator.Play("Fox2_Stop");
            }
            else
            {
                animator.Play("Fox_Idle2");
            }
        }
        else if (foxType == 3)
        {
            if (keyWord == "IDLE")
            {
                animator.Play("Fox3_Stop");
            }
            else
            {
                animator.Play("Fox_Idle3");
            }
        }
    }

    private void OnCollisionExit2D(Collision2D other)
    {
        isLocked = false;
    }
    private IEnumerator LockEnemy()
    {
        yield return new WaitForSeconds(lockInterval);
    }
}
