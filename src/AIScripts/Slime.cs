/*
 * Slime enemy behaviour: damage, knockback and hurt calls come in from Player, and knockback is
 * passed on to the sibling SlimeMovement. Update times the hurt flash and calls die once health
 * reaches zero.
 */
using UnityEngine;

public class Slime : Enemy
{
    float hurtDuration = 0.3f;
    private bool triggerHurt;
    public ParticleSystem p;
    private AudioSource soundEffect;
    public AudioClip hit;
    public GameObject model;

    public Material damaged;
    public Material defaut;
    public override void attack(Player player)
    {
        player.takeDamage(attackDamage);
    }

    public override void die()
    {
        // Only the first call drops an item; Update keeps calling die every frame while health
        // stays at or below zero.
        if(!isDead){
            GetComponent<ItemDrop>().spawnItem();
        }
        GetComponentInChildren<Animator>().SetTrigger("Dying");
        GetComponent<SlimeMovement>().enabled = false;

        isDead = true;
    }

    public override void knockBack(Vector3 dir, float kb)
    {
        GetComponent<SlimeMovement>().addKnockback(dir,kb);
    }

    public override void hurt()
    {
        p.Play();
        model.GetComponent<MeshRenderer>().material = damaged;
        soundEffect.PlayOneShot(hit);
        triggerHurt = true;
    }

    void Update()
    {
        if(triggerHurt)
        {
            // The 0.3 s counter resets only when it runs out, so a hit during the flash does not
            // extend it.
            if(hurtDuration>0){
                hurtDuration -= Time.deltaTime;
            }
            else
            {
                model.GetComponent<MeshRenderer>().material = defaut;
                hurtDuration = 0.3f;
                triggerHurt = false;
            }
        }

        if(currentHealth <= 0){
            die();
        }
    }
    void Start()
    {
        soundEffect = GetComponentInChildren<AudioSource>();
    }
}
