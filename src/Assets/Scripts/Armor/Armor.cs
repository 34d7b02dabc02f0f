/*
 * Base for armor: type tag, defense, inventory look and a stat hook.
 */
using UnityEngine;

public abstract class Armor : MonoBehaviour
{
    public string armorType;
    public float defense;
    public Sprite inventoryImage;
    public Color color;

    public abstract void updateStats();
}
