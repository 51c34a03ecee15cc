/*
 * Controls the player character: each frame it reads the vertical velocity to pick the jump, fall
 * or grounded state. Unless locked, it then sets horizontal velocity from input, plays the run or
 * idle animation and footstep audio, and allows a jump only when grounded. Touching an object
 * tagged Enemy locks input for lockInterval seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public float speed = 3.5f;
    public float jumpForce = 4.5f;

    private Rigidbody2D rb;
    private CapsuleCollider2D capsuleCollider;
    private SpriteRenderer spriteRenderer;
    private Animator animator;
    private AudioSource audioSource;

    public bool isGrounded = false;
    public bool isJumping = false;
    private bool isLocked;
    public float lockInterval;
    public LayerMask groundLayer;


    private void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        capsuleCollider = GetComponent<CapsuleCollider2D>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        animator = GetComponent<Animator>();
        audioSource = GetComponent<AudioSource>();
    }

    private void Update()
    {
        if (rb.velocity.y > 0f)
        {
            animator.Play("Phyllis_Jump");
            isJumping = true;
            isGrounded = false;
        }
        else if (rb.velocity.y < 0f)
        {
            animator.Play("Phyllis_Falling");
            isGrounded = false;
            isJumping = false;

        }
        else if (rb.velocity.y == 0f)
        {
            isGrounded = true;
            isJumping = false;
        }

        if (!isLocked)
        {
            HandleMovement();

            if (Input.GetButtonDown("Jump") && !isJumping && isGrounded)
            {
                Jump();
            }
        }
    }

    private void Jump()
    {
        // Clearing vertical velocity first means the impulse always starts from rest vertically,
        // so jump height does not depend on leftover upward or downward speed.
        rb.velocity = new Vector2(rb.velocity.x, 0f);
        rb.AddForce(new Vector2(0f, jumpForce), ForceMode2D.Impulse);
    }

   

    void HandleMovement()
    {
        float horizontal = Input.GetAxisRaw("Horizontal");
        Vector2 movementDirection = new Vector2(horizontal, 0f);

        // For keyboard keys GetAxisRaw gives -1, 0 or 1, so horizontal speed is set straight to
        // plus or minus speed with no acceleration, while vertical velocity is kept for gravity
        // and jumps.
        rb.velocity = new Vector2(movementDirection.x * speed, rb.velocity.y);

        if (horizontal > 0f)
        {
            // Right input passes false, which sets flipX to true; left input sets flipX to false.
            SetPlayerDirection(false);
            PlayRunAnimation(horizontal);
            PlayRunningSound();
        }
        else if (horizontal < 0f)
        {
            SetPlayerDirection(true);
            PlayRunAnimation(horizontal);
            PlayRunningSound();
        }
        else
        {
            // Idle animations logic for when the player doesn't move
            if (isGrounded)
            {
                animator.Play("Phyllis_Idle");
                audioSource.Stop();
            }
            
        }
    }

    void SetPlayerDirection(bool isFacingRight)
    {
        spriteRenderer.flipX = !isFacingRight;
    }

    void PlayRunAnimation(float horizontal)
    {
        if (Mathf.Abs(horizontal) > 0.1f && isGrounded)
        {
            animator.Play("Phyllis_Run");
        }
    }

    void PlayRunningSound()
    {
        if (!audioSource.isPlaying)
        {
            audioSource.Play();
        }
    }

   
    private void OnCollisionEnter2D(Collision2D other)
    {
        if(other.gameObject.CompareTag("Enemy"))
        {
            isLocked = true;
            animator.Play("Phyllis_Idle");

            StartCoroutine(LockPlayer());
           
        }

       
    }

    IEnumerator LockPlayer()
    {
        yield return new WaitForSeconds(lockInterval);

        isLocked = false;
    }

}
