/*
 * Bare-hands weapon using baseItems[0]: swapping only sets the animator speed and shows no model,
 * and offSwap does nothing.
 */
using UnityEngine;

public class Fists : Item
{
    public override void onSwap()
    {
        WeaponModel = GameObject.Find("Grog").GetComponent<Player>().baseItems[0];
        ani = GameObject.Find("Hands").GetComponent<Animator>();
        ani.speed = attackSpeed;
    }
    public override void updateStats()
    {
        // Fetches the model and animator here too, so playAnimation has an animator even if onSwap
        // has not run.
        WeaponModel = GameObject.Find("Grog").GetComponent<Player>().baseItems[0];
        ani = GameObject.Find("Hands").GetComponent<Animator>();
        attackTime = attackTime / attackSpeed;
        attackTimeR = attackTimeR / attackSpeed;
        hitTime = hitTime / attackSpeed;
        hitTimeR = hitTimeR / attackSpeed;
        multiHitSpacing = multiHitSpacing / attackSpeed;
        multiHitSpacingR = multiHitSpacingR / attackSpeed;
        // The second punch hits 30% harder, so 10 becomes 13, and has doubled knockback; range is
        // left unscaled and cleave is zero.
        DamageR = Damage * 1.3f;

        attackRangeR = attackRange;
        knockbackR = knockback * 2;
        cleave = 0;
        cleaveR = cleave;

    }
    public override void offSwap()
    {
    }
    public override void playAnimation()
    {
        ani.SetTrigger("Punch1");
    }
    public override void playAnimationR()
    {
        ani.SetTrigger("Punch1R");
    }
}
