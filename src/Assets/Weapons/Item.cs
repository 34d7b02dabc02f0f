/*
 * Abstract weapon base. Subclass updateStats methods, such as Bow1's, rescale the timings and
 * derive the fields ending in R from the plain ones. onSwap and offSwap show or hide the model and
 * set the animator, and the two playAnimation methods fire animator triggers.
 */
using UnityEngine;

public abstract class Item : MonoBehaviour
{
    public string itemType;
    public string itemName;

    public float attackSpeed;
    public float Damage;
    public float attackTime;
    public float hitTime;
    public float attackRange;
    public float knockback;
    public bool melee;
    public float cleave;
    public int multiHit;
    public float multiHitSpacing;

    public float DamageR;
    public float attackTimeR;
    public float hitTimeR;
    public float attackRangeR;
    public float knockbackR;
    public bool meleeR;
    public float cleaveR;
    public int multiHitR;
    public float multiHitSpacingR;

    /// <summary>
    /// Subclasses set this from the Player's baseItems array rather than holding a model per item.
    /// </summary>
    public GameObject WeaponModel;
    public Mesh WeaponMesh;
    public GameObject CurrentProjectile;
    public GameObject ProjectileSpawnPoint;
    public Animator ani;
    public Sprite inventoryImage;
    public Material texture;
    public Color color;

    public abstract void onSwap();
    public abstract void offSwap();
    public abstract void updateStats();
    public abstract void playAnimation();
    public abstract void playAnimationR();

}
