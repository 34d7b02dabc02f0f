/*
 * Bow weapon: on swap it shows the baseItems[3] model with its material and color, and sets the
 * animator speed to attackSpeed.
 */
using UnityEngine;

public class Bow1 : Item
{
    public override void onSwap()
    {
        WeaponModel = GameObject.Find("Grog").GetComponent<Player>().baseItems[3];
        ani = GameObject.Find("Hands").GetComponent<Animator>();
        ani.speed = attackSpeed;
        WeaponModel.GetComponent<Renderer>().material = texture;
        WeaponModel.GetComponent<Renderer>().material.color = color;
        WeaponModel.SetActive(true);
    }
    public override void updateStats()
    {
        // Divides every timing by attackSpeed; for example, attackSpeed 2 turns an attackTime of 1
        // into 0.5.
        attackTime = attackTime / attackSpeed;
        attackTimeR = attackTimeR / attackSpeed;
        hitTime = hitTime / attackSpeed;
        hitTimeR = hitTimeR / attackSpeed;
        multiHitSpacing = multiHitSpacing / attackSpeed;
        multiHitSpacingR = multiHitSpacingR / attackSpeed;
        // The second attack hits 30% harder: Damage 10 gives a DamageR of 13.
        DamageR = Damage * 1.3f;

        // Range is multiplied by four and shared by both attacks, and bows never cleave.
        attackRange = attackRange * 4;
        attackRangeR = attackRange;
        knockbackR = knockback;
        cleave = 0;
        cleaveR = cleave;
    }
    public override void offSwap()
    {
        WeaponModel.SetActive(false);
    }
    public override void playAnimation()
    {
        ani.SetTrigger("Bow1");
    }
    public override void playAnimationR()
    {
        ani.SetTrigger("Bow1R");
    }
}
