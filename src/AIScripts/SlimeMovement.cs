/*
 * Moves a slime with a CharacterController each frame. Knockback impulses from addKnockback decay
 * over time, the slime walks straight at the Player-tagged object while that is within agroRange,
 * and gravity pulls it down. Each of these effects is a separate Move call, made in that order.
 */
using UnityEngine;

public class SlimeMovement : MonoBehaviour
{
    public Enemy Slime;
    public CharacterController controller;

    public bool playerDetected;
    public LayerMask playerMask;
    public GameObject player;

    public float gravity = -20f;
    Vector3 Velocity;

    public Transform groundCheck;
    public float groundDistance = 0.1f;
    public LayerMask groundMask;
    public bool isGrounded;

    private Vector3 impact;

    void Start()
    {
        Slime = gameObject.GetComponent<Slime>();
        player = GameObject.FindWithTag("Player");
    }

    public void addKnockback(Vector3 dir, float force)
    {
        // Downward parts of the push are mirrored upward, so a hit from above lifts the slime
        // rather than pressing it into the ground.
        dir.Normalize();
        if(dir.y < 0){
            dir.y = -dir.y;
        }
        impact += dir.normalized * force;
    }

    void Update()
    {
        playerDetected = Physics.CheckSphere(gameObject.transform.position, Slime.agroRange, playerMask);

        isGrounded = Physics.CheckSphere(groundCheck.position, groundDistance, groundMask);

        if(impact.magnitude > 0.2){
            controller.Move(impact * Time.deltaTime);
        }
        // Lerp by 5×deltaTime removes about 8% of the impulse per frame at 60 fps; once the
        // impulse is below 0.2 it is no longer applied.
        impact = Vector3.Lerp(impact, Vector3.zero, 5*Time.deltaTime);
        

        if(isGrounded && Velocity.y < 0)
        {
            Velocity.y = -2f;
        }

        if(playerDetected == true)
        {
           transform.LookAt(player.transform.position);
           Vector3 move = transform.forward * 1f;
                controller.Move(move * Slime.moveSpeed * Time.deltaTime);
        }

        Velocity.y += gravity * Time.deltaTime;

        controller.Move(Velocity * Time.deltaTime);
    }
}
