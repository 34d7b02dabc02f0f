/*
 * Flies along its velocity and damages, knocks back and hurts an Enemy it hits; otherwise it
 * sticks where it lands and despawns five seconds later.
 */
using UnityEngine;

public class Arrow : MonoBehaviour
{
    private Rigidbody rb;
    private bool despawnTimer;
    public GameObject player;
    public float damage;
    public float knockBack;
    private float timer = 5f;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    void Update()
    {
        if (!despawnTimer)
        {
            // Points the arrow along its flight path; skipped once stuck, since the kinematic body
            // no longer moves.
            transform.rotation = Quaternion.LookRotation(rb.velocity);
        }
        if (despawnTimer)
        {
            if (timer <= 0)
            {
                Destroy(this.gameObject);
            }
            timer -= Time.deltaTime;
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Enemy")
        {
            collision.gameObject.GetComponentInParent<Enemy>().currentHealth -= damage;
            // Knockback points from the shooter to the enemy, so the enemy is pushed away from the
            // player.
            collision.gameObject.GetComponentInParent<Enemy>().knockBack(collision.gameObject.GetComponentInParent<Transform>().position - player.GetComponentInParent<Transform>().position, knockBack);
            collision.gameObject.GetComponentInParent<Enemy>().hurt();
            // Destroy is deferred to the end of the frame, so the lines below still run; on any
            // other collision they stop collisions, freeze the arrow and start the countdown.
            Destroy(this.gameObject);
        }
        GetComponent<BoxCollider>().enabled = false;
        rb.freezeRotation = true;
        rb.isKinematic = true;
        despawnTimer = true;
    }
}
