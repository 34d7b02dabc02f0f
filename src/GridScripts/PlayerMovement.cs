/*
 * Drives the player's CharacterController each frame from keyboard input, jumping, decaying
 * knockback and gravity. The menu flag, set by Player.menuOpen, stops both walking and jumping,
 * while Player.inDialogue stops walking but still allows jumps.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public float gravity = -20f;
    public CharacterController controller;

    public Player player;

    Vector3 Velocity;

    public Transform groundCheck;
    public float groundDistance = 0.1f;
    public LayerMask groundMask;
    public bool isGrounded;

    public Vector3 impact;
    public bool menu;

    // Start is called before the first frame update
    void Start()
    {
       
    }

    public void addKnockback(Vector3 dir, float force)
    {
        dir.Normalize();
        if(dir.y < 0){
            dir.y = -dir.y;
        }

        // A mostly vertical push (y above 0.8) gets x and z forced to ±1 and double force, so it
        // still throws the player sideways; e.g. (0.1, 0.99, 0) becomes (1, 0.99, 0), about (0.71,
        // 0.70, 0) after normalising. Components that are exactly zero stay zero.
        if(dir.y >0.8)
        {
            if(dir.x<0)
            {
            dir.x = -1;
            }
            else if(dir.x > 0)
            {
            dir.x = 1;
            }
            if(dir.z<0)
            {
                dir.z = -1;
            }
            else if(dir.z > 0)
            {
               dir.z = 1;
            }
           force *= 2;
        }
        
        impact += dir.normalized * force;
    }

    // Update is called once per frame
    void Update()
    {
        isGrounded = Physics.CheckSphere(groundCheck.position, groundDistance, groundMask);

        if(impact.magnitude > 0.2){
            controller.Move(impact * Time.deltaTime);
        }
        impact = Vector3.Lerp(impact, Vector3.zero, 5*Time.deltaTime);
        

        if(isGrounded && Velocity.y < 0)
        {
            // A small downward speed rather than zero keeps the controller pressed onto the
            // ground.
            Velocity.y = -2f;
        }

        if(menu == false)
        {
            float xAxis = Input.GetAxis("Horizontal");
            float zAxis = Input.GetAxis("Vertical");

            if(player.inDialogue == false)
            {
                Vector3 move = transform.right * xAxis + transform.forward * zAxis;
                controller.Move(move * player.moveSpeed * Time.deltaTime);
            }

            if (Input.GetButtonDown("Jump") && isGrounded)
            {
                // Launch speed is √(2·|gravity|·jumpHeight): with jumpHeight 2 and gravity −20
                // that is √80 ≈ 8.9 units/s.
                Velocity.y = Mathf.Sqrt(player.jumpHeight * -2 * gravity);
            } 
        }
        

        Velocity.y += gravity * Time.deltaTime;

        controller.Move(Velocity * Time.deltaTime);

    }
}
