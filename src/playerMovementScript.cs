/*
 * Drives a first-person CharacterController from the movement axes, a jump button and hand-rolled
 * gravity. Footstep and landing sounds depend on which mask the groundCheck sphere overlaps:
 * ground, where npcMask also counts, liquid, or grass. Each frame it samples the three ground
 * states, updates the sounds, moves horizontally and then applies vertical velocity.
 */
using UnityEngine;

public class playerMovementScript : MonoBehaviour
{
    public CharacterController controller;
    public Transform groundCheck;
    public LayerMask groundMask;
    public LayerMask liquidMask;
    public LayerMask grassMask;
    public LayerMask npcMask;
    public AudioSource stepSound;
    public AudioSource stepSoundPuddle;
    public AudioSource stepSoundGrass;
    public AudioSource jumpSound;
    public AudioSource jumpSoundPuddle;
    public AudioSource jumpSoundGrass;
    public float speed = 12f;
    public float gravity = -9.81f;
    public float groundDistance = 0.4f;
    public float jumpHeight = 3f;
    private Vector3 velocity;
    private bool isGrounded;
    private bool isGroundedWet;
    private bool isGroundedGrass;
    private bool isJumping;

    // Update is called once per frame
    void Update()
    {
        isGrounded = Physics.CheckSphere(groundCheck.position, groundDistance, groundMask) || Physics.CheckSphere(groundCheck.position, groundDistance, npcMask);
        isGroundedWet = Physics.CheckSphere(groundCheck.position, groundDistance, liquidMask);
        isGroundedGrass = Physics.CheckSphere(groundCheck.position, groundDistance, grassMask);
        float x = Input.GetAxis("Horizontal");
        float z = Input.GetAxis("Vertical");

        if(isGrounded || isGroundedWet || isGroundedGrass)
        {
            if(velocity.y < 0)
            {
                // A small negative value instead of 0 keeps the controller pressed onto the ground
                // between frames and drops the fall speed gathered in the air.
                velocity.y = -2f;
            }
        }

        // Each surface's step sound runs only while moving on that surface, so standing on two
        // masks at once can sound both.
        if(Input.GetButton("Vertical") || Input.GetButton("Horizontal"))
        {
            if(isGrounded)
            {
                stepSound.UnPause();
            }
            else{
                stepSound.Pause();
            }
        }
        else{
            stepSound.Pause();
        }
        if(Input.GetButton("Vertical") || Input.GetButton("Horizontal"))
        {
            if(isGroundedWet)
            {
                stepSoundPuddle.UnPause();
            }
            else{
                stepSoundPuddle.Pause();
            }
        }
        else{
            stepSoundPuddle.Pause();
        }
        if(Input.GetButton("Vertical") || Input.GetButton("Horizontal"))
        {
            if(isGroundedGrass)
            {
                stepSoundGrass.UnPause();
            }
            else{
                stepSoundGrass.Pause();
            }
        }
        else{
            stepSoundGrass.Pause();
        }

        // The landing sound plays on the first grounded frame after a jump once the player falls.
        // The ground check still overlaps the ground just after takeoff, while velocity.y is up.
        if(isJumping && isGrounded && velocity.y < 0)
        {
            jumpSound.Play();
            isJumping = false;
        }
        // The checks run in the order ground, liquid, grass, and the first match clears isJumping,
        // so only one landing sound plays when several masks overlap.
        if(isJumping && isGroundedWet && velocity.y < 0)
        {
            jumpSoundPuddle.Play();
            isJumping = false;
        }
        if(isJumping && isGroundedGrass && velocity.y < 0)
        {
            jumpSoundGrass.Play();
            isJumping = false;
        }

        Vector3 move = transform.right * x + transform.forward * z;

        controller.Move(move * speed * Time.deltaTime);

        if(Input.GetButtonDown("Jump"))
        {
            if(isGrounded || isGroundedWet || isGroundedGrass)
            {
                // Launch speed is sqrt(2gh): with jumpHeight 3 and gravity -9.81, sqrt(3 * -2 *
                // -9.81) = sqrt(58.86) ≈ 7.67 units per second upward.
                velocity.y = Mathf.Sqrt(jumpHeight * -2f * gravity);
                isJumping = true;
            }
        }
        // Velocity gains gravity * deltaTime each frame, and the Move below moves by velocity *
        // deltaTime, so the fall speeds up over time.
        velocity.y += gravity * Time.deltaTime;

        controller.Move(velocity * Time.deltaTime);
    }
}
