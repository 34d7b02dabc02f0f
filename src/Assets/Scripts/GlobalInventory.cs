/*
 * Keeps every picked-up item and armor, and places each new one into the first slot of
 * slotsInOrder that holds neither.
 */
using System.Collections.Generic;
using UnityEngine;

public class GlobalInventory : MonoBehaviour
{
    public List<Item> GlobalItemList = new List<Item>();
    public List<Armor> GlobalArmorList = new List<Armor>();
    public InventorySlot[] slotsInOrder;
    public GameObject equipSlots;

    public void UpdateList(Item newItem)
    {
        for (int i = 0; i < slotsInOrder.Length; i++)
        {
            if (!slotsInOrder[i].hasItem)
            {
                if (!slotsInOrder[i].hasArmor)
                {
                    slotsInOrder[i].currentItem = newItem;
                    slotsInOrder[i].onSwap();
                    // Slots 0 to 3 feed EquipSlots, so filling one of them refreshes the player's
                    // equipped items immediately.
                    if (i < 4)
                    {
                        equipSlots.GetComponent<EquipSlots>().refresh();

                    }

                    // Setting i to 100 ends the loop after the first placement for any array of up
                    // to 100 slots.
                    i = 100;
                }
            }
        }
    }
    public void UpdateList(Armor newArmor)
    {
        // The armor search starts at slot 4, so armor never lands in the first four slots.
        for (int i = 4; i < slotsInOrder.Length; i++)
        {
            if (!slotsInOrder[i].hasItem)
            {
                if (!slotsInOrder[i].hasArmor)
                {
                    slotsInOrder[i].currentArmor = newArmor;
                    slotsInOrder[i].onSwap();
                    i = 100;
                }
            }
        }
    }
}
