/*
 * Boot armor copies its own jumpHeight and moveSpeed onto the Player component of the object named
 * Grog.
 */
using UnityEngine;

public class Boot : Armor
{
    public float jumpHeight;
    public float moveSpeed;

    public override void updateStats()
    {
        GameObject.Find("Grog").GetComponent<Player>().jumpHeight = jumpHeight;
        GameObject.Find("Grog").GetComponent<Player>().moveSpeed = moveSpeed;
    }
}
