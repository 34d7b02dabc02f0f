/*
 * Abstract base for enemies. Arrow lowers currentHealth directly and calls knockBack and hurt,
 * while DetectHit skips enemies whose isDead is set.
 */
using UnityEngine;

public abstract class Enemy : MonoBehaviour
{
    public float attackDamage;
    public float moveSpeed;
    public float agroRange;
    public float MaxHealth;
    public float currentHealth;
    public float knockback;
    public bool isDead;
    public abstract void attack(Player player);
    public abstract void knockBack(Vector3 dir, float kb);
    public abstract void die();
    public abstract void hurt();
}
