/*
 * Sword-type Item that shows the player's shared sword model (baseItems[1]) in its own color and
 * drives the Hands Animator. updateStats derives the attack timings and the right-click stats from
 * the base values.
 */
using UnityEngine;

public class Sword1 : Item
{
    public override void onSwap()
    {
        
        WeaponModel = GameObject.Find("Grog").GetComponent<Player>().baseItems[1];
        ani = GameObject.Find("Hands").GetComponent<Animator>();
        ani.speed = attackSpeed;
        WeaponModel.GetComponent<Renderer>().material = texture;
        WeaponModel.GetComponent<Renderer>().material.color = color;
        
        WeaponModel.SetActive(true);

    }
    public override void updateStats()
    {
        WeaponModel = GameObject.Find("Grog").GetComponent<Player>().baseItems[1];
        ani = GameObject.Find("Hands").GetComponent<Animator>();

        // Times are divided by attackSpeed, matching the ani.speed set in onSwap: speed 2 turns an
        // attackTime of 1.0 into 0.5. Each call divides again.
        attackTime /= attackSpeed;
        attackTimeR /= attackSpeed;
        hitTime /= attackSpeed;
        hitTimeR /= attackSpeed;
        multiHitSpacing /= attackSpeed;
        multiHitSpacingR /= attackSpeed;

        // Right-click hits are 1.3× as strong, with half the knockback and a tenth of the cleave:
        // Damage 10 gives 13.
        DamageR = Damage*1.3f;
        attackRangeR = attackRange;
        knockbackR = knockback/2;
        cleaveR = cleave / 10;

    }

    public override void offSwap()
    {
        WeaponModel.SetActive(false);
    }

    public override void playAnimation()
    {
        ani.SetTrigger("Sword1");
    }

    public override void playAnimationR()
    {
        ani.SetTrigger("Sword1R");
    }
}
