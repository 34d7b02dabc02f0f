/*
 * Gun weapon: on swap it shows the baseItems[2] model with its material and color, and sets the
 * Gun1Hold animator bool and the animator speed. offSwap clears the bool and hides the model.
 */
using UnityEngine;

public class Gun1 : Item
{
    public override void onSwap()
    {
        WeaponModel = GameObject.Find("Grog").GetComponent<Player>().baseItems[2];
        ani = GameObject.Find("Hands").GetComponent<Animator>();
        ani.SetBool("Gun1Hold", true);
        ani.speed = attackSpeed;
        WeaponModel.GetComponent<Renderer>().material = texture;
        WeaponModel.GetComponent<Renderer>().material.color = color;
        WeaponModel.SetActive(true);
    }
    public override void updateStats()
    {
        // Looks up the model and animator again so they are set even before onSwap has run.
        WeaponModel = GameObject.Find("Grog").GetComponent<Player>().baseItems[2];
        ani = GameObject.Find("Hands").GetComponent<Animator>();
        attackTime = attackTime / attackSpeed;
        attackTimeR = attackTimeR / attackSpeed;
        hitTime = hitTime / attackSpeed;
        hitTimeR = hitTimeR / attackSpeed;
        multiHitSpacing = multiHitSpacing / attackSpeed;
        multiHitSpacingR = multiHitSpacingR / attackSpeed;
        // The second attack deals 70% damage: Damage 10 gives a DamageR of 7.
        DamageR = Damage * 0.7f;

        attackRange = attackRange * 4;
        attackRangeR = attackRange;
        // Knockback is cut to a tenth for both attacks, so 5 becomes 0.5; cleave is a tiny nonzero
        // 0.001.
        knockback = knockback * .1f;
        knockbackR = knockback;
        cleave = 0.001f;
        cleaveR = cleave;

    }
    public override void offSwap()
    {
        ani.SetBool("Gun1Hold", false);
        WeaponModel.SetActive(false);
    }
    public override void playAnimation()
    {
        ani.SetTrigger("Gun1");
    }
    public override void playAnimationR()
    {
        ani.SetTrigger("Gun1R");
    }
}
