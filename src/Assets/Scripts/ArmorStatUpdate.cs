/*
 * Applies boot stats from equippedArmor[3], or falls back to jump height 3 and move speed 15 when
 * that slot is empty.
 */
using UnityEngine;

public class ArmorStatUpdate : MonoBehaviour
{
    public Player player;
    public void UpdateTheStats()
    {
        if (player.equippedArmor[3] != null)
        {
            player.equippedArmor[3].updateStats();
        }
        else
        {
            player.jumpHeight = 3;
            player.moveSpeed = 15;
        }
    }
}
