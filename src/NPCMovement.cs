/*
 * Drives a patrolling character that walks back and forth around its starting x position,
 * mirroring its sprite at each turn. Every frame it also looks up the object tagged Player. It
 * shows a dialogue line once each time the player comes within dialogueDistance, and inside
 * blockingDistance it halts the player's rigidbody and shoves it left. The text is cleared again
 * displayDuration seconds after it is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class NPCMovement : MonoBehaviour
{
    public float speed = 1.0f; // walk speed
    public float patrolDistance = 0.5f; // distance the npc patrols from its pos
    public float dialogueDistance = 1.0f; // how close the player will get
    public float blockingDistance = 0.8f; // how close till npc starts blocking
    public float aggressiveForce = 1.0f; // force used to blocked the player

    public Text dialogueText;
    public string dialogue = "Are you tired of this company?"; // npc message
    public float displayDuration = 3.0f; // how long the dalogue will be shown

    private bool isMovingRight = false; 
    private Vector3 originalPosition; // no defined pos since it moves so current pos will be assigned as the cha's OG
    private bool inDialogueRange;

    void Start()
    {
        originalPosition = transform.position;
    }

    void Update()
    {
        Patrol();
        CheckForDialogue();
        BlockPlayerProgression();
    }

    /// <summary>
    /// Example: starting at x = 2 with patrolDistance 0.5, the character walks left to 1.5, turns,
    /// walks right to 2.5 and turns again; speed is in units per second because it is scaled by
    /// Time.deltaTime.
    /// </summary>
    void Patrol()
    {
        if (isMovingRight)
        {
            transform.Translate(Vector2.right * speed * Time.deltaTime);

            if (transform.position.x >= originalPosition.x + patrolDistance)
            {
                isMovingRight = false;
                Flip();
            }
        }
        else
        {
            transform.Translate(Vector2.left * speed * Time.deltaTime);
            if (transform.position.x <= originalPosition.x - patrolDistance)
            {
                isMovingRight = true;
                Flip();
            }
        }
    }

    void CheckForDialogue()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");

        float distanceToPlayer = Vector2.Distance(transform.position, player.transform.position);

        if (distanceToPlayer < dialogueDistance)
        {
            // inDialogueRange makes this edge-triggered, so the line is shown on entering range
            // rather than every frame, and only again after the player leaves and comes back.
            if (!inDialogueRange)
            {
                inDialogueRange = true;
                DisplayDialogue();
            }
        }
        else
        {
            inDialogueRange = false;
        }
    }

    void BlockPlayerProgression()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");

        float distanceToPlayer = Vector2.Distance(transform.position, player.transform.position);

        // The push always points left whatever side the player is on, and because velocity is
        // zeroed first the impulse is the only motion the player keeps from this frame.
        if (distanceToPlayer < blockingDistance)
        {
            Rigidbody2D playerRigidbody = player.GetComponent<Rigidbody2D>();

            if (playerRigidbody != null)
            {
                // Set the player's velocity to zero to stop their movement
                playerRigidbody.velocity = Vector2.zero;

                // Apply an aggressive force to prevent the player from passing
                playerRigidbody.AddForce(Vector2.left * aggressiveForce, ForceMode2D.Impulse);
            }
        }
    }

    void Flip()
    {
        Vector3 scale = transform.localScale;
        scale.x *= -1;
        transform.localScale = scale;
    }

    void DisplayDialogue()
    {
        // Check if the Text component is assigned
        if (dialogueText != null)
        {
            
            dialogueText.text = dialogue;
            Invoke("HideDialogue", displayDuration);
        }
        else
        {
            Debug.LogError("Text component not assigned to the dialogueText variable.");
        }

        
    }

    void HideDialogue()
    {
        
        if (dialogueText != null)
        {
            dialogueText.text = "";
        }
    }
}
