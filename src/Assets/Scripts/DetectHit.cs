/*
 * Trigger on a child of the player: touching a living Enemy makes it attack the player, and the
 * player is pushed away from that enemy by the enemy's knockback value.
 */
using UnityEngine;

public class DetectHit : MonoBehaviour
{
    private Player player;

    void Start()
    {
        player = gameObject.GetComponentInParent<Player>();
    }

    void Update()
    {
    }

    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Enemy" && !collision.gameObject.GetComponentInParent<Enemy>().isDead)
        {
            collision.gameObject.GetComponentInParent<Enemy>().attack(player);
            gameObject.GetComponentInParent<PlayerMovement>().addKnockback(gameObject.GetComponentInParent<Transform>().position - collision.gameObject.GetComponentInParent<Transform>().position, collision.gameObject.GetComponentInParent<Enemy>().knockback);
        }
    }
}
