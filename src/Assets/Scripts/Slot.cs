/*
 * Handles drops onto an inventory slot, including equipment slots, and swaps the contents of the
 * dragged InventorySlot with the one under this slot. Two guard passes run first and return
 * without change if the move is not allowed. One checks what may enter this slot if it is an equip
 * slot; the other checks what would go back into the dragged slot if the drag started from one.
 * Only then does the four-way item/armor swap run, ending with onSwap on both slots.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Slot : MonoBehaviour, IDropHandler {
    /// <summary>
    /// Swap temporaries held as fields between the read and the write of each exchange.
    /// </summary>
    Item tempItem;
    Armor tempArmor;
    public void OnDrop(PointerEventData eventData) {
        if (transform.childCount > 0) {
// Rules for what may be dropped into this equip slot; an equipType other than the five named ones
// imposes none.
if (GetComponentInChildren<InventorySlot> ().equipSlot) {
                if (GetComponentInChildren<InventorySlot> ().equipType == "Weapon") {
                    // A Weapon slot refuses armor and accepts anything else.
                    if (eventData.pointerDrag.GetComponent<InventorySlot> ().hasArmor) {
                        return;
                    }
                } else if (GetComponentInChildren<InventorySlot> ().equipType == "Helmet") {
                    // hasArmor is checked before currentArmor is read, so a drag that is not armor
                    // returns here instead of reaching the armorType test.
                    if (!eventData.pointerDrag.GetComponent<InventorySlot> ().hasArmor) {
                        return;
                    }
                    // Example: Boots armor dragged onto the Helmet slot has armorType "Boots",
                    // which differs from "Helmet", so the drop is refused.
                    if (eventData.pointerDrag.GetComponent<InventorySlot> ().currentArmor.armorType != "Helmet") {
                        return;
                    }
                } else if (GetComponentInChildren<InventorySlot> ().equipType == "Chest") {
                    if (!eventData.pointerDrag.GetComponent<InventorySlot> ().hasArmor) {
                        return;
                    }
                    if (eventData.pointerDrag.GetComponent<InventorySlot> ().currentArmor.armorType != "Chest") {
                        return;
                    }
                } else if (GetComponentInChildren<InventorySlot> ().equipType == "Pants") {
                    if (!eventData.pointerDrag.GetComponent<InventorySlot> ().hasArmor) {
                        return;
                    }
                    if (eventData.pointerDrag.GetComponent<InventorySlot> ().currentArmor.armorType != "Pants") {
                        return;
                    }
                } else if (GetComponentInChildren<InventorySlot> ().equipType == "Boots") {
                    if (!eventData.pointerDrag.GetComponent<InventorySlot> ().hasArmor) {
                        return;
                    }
                    if (eventData.pointerDrag.GetComponent<InventorySlot> ().currentArmor.armorType != "Boots") {
                        return;
                    }
                }
            }
            // The swap also sends this slot's contents back into the dragged slot, so when the
            // drag started from an equip slot, those contents must fit that slot.
            if (eventData.pointerDrag.GetComponent<InventorySlot> ().equipSlot) {
                if (eventData.pointerDrag.GetComponent<InventorySlot> ().equipType == "Weapon") {
                    if (GetComponentInChildren<InventorySlot> ().hasArmor) {
                        return;
                    }
                } else if (GetComponentInChildren<InventorySlot> ().hasItem) {
                    return;
                } else if (GetComponentInChildren<InventorySlot> ().hasArmor && GetComponentInChildren<InventorySlot> ().currentArmor.armorType != eventData.pointerDrag.GetComponent<InventorySlot> ().equipType) {
                    return;
                }
            }
            // Both guards passed; the swap follows, chosen by whether the dragged slot holds
            // armor.
            if (eventData.pointerDrag.GetComponent<InventorySlot> ().hasArmor) {
                if (GetComponentInChildren<InventorySlot> ().hasItem) {
                    tempItem = GetComponentInChildren<InventorySlot> ().currentItem;
                    // The dragged armor is read before its currentArmor is cleared further down.
                    // The flags then flip, so the target holds the armor and the dragged slot
                    // holds the item.
                    GetComponentInChildren<InventorySlot> ().currentArmor = eventData.pointerDrag.GetComponent<InventorySlot> ().currentArmor;
                    eventData.pointerDrag.GetComponent<InventorySlot> ().currentItem = tempItem;

                    GetComponentInChildren<InventorySlot> ().currentItem = null;
                    GetComponentInChildren<InventorySlot> ().hasItem = false;
                    GetComponentInChildren<InventorySlot> ().hasArmor = true;

                    eventData.pointerDrag.GetComponent<InventorySlot> ().currentArmor = null;
                    eventData.pointerDrag.GetComponent<InventorySlot> ().hasArmor = false;
                    eventData.pointerDrag.GetComponent<InventorySlot> ().hasItem = true;

                    GetComponentInChildren<InventorySlot> ().onSwap ();
                    eventData.pointerDrag.GetComponent<InventorySlot> ().onSwap ();
                } else {
                    // Armor for armor: only the armor references trade places, and the flags stay
                    // unchanged.
                    tempArmor = GetComponentInChildren<InventorySlot> ().currentArmor;
                    GetComponentInChildren<InventorySlot> ().currentArmor = eventData.pointerDrag.GetComponent<InventorySlot> ().currentArmor;
                    eventData.pointerDrag.GetComponent<InventorySlot> ().currentArmor = tempArmor;

                    GetComponentInChildren<InventorySlot> ().onSwap ();
                    eventData.pointerDrag.GetComponent<InventorySlot> ().onSwap ();
                }
            } else {
                if (GetComponentInChildren<InventorySlot> ().hasItem) {
                    tempItem = GetComponentInChildren<InventorySlot> ().currentItem;
                    GetComponentInChildren<InventorySlot> ().currentItem = eventData.pointerDrag.GetComponent<InventorySlot> ().currentItem;
                    eventData.pointerDrag.GetComponent<InventorySlot> ().currentItem = tempItem;

                    GetComponentInChildren<InventorySlot> ().onSwap ();
                    eventData.pointerDrag.GetComponent<InventorySlot> ().onSwap ();
                } else {
                    // An item lands on a target without an item: the item moves in, the target's
                    // armor (null if it held nothing) moves out, and both flag pairs flip.
                    tempArmor = GetComponentInChildren<InventorySlot> ().currentArmor;
                    GetComponentInChildren<InventorySlot> ().currentItem = eventData.pointerDrag.GetComponent<InventorySlot> ().currentItem;
                    eventData.pointerDrag.GetComponent<InventorySlot> ().currentArmor = tempArmor;

                    GetComponentInChildren<InventorySlot> ().currentArmor = null;
                    GetComponentInChildren<InventorySlot> ().hasItem = true;
                    GetComponentInChildren<InventorySlot> ().hasArmor = false;

                    eventData.pointerDrag.GetComponent<InventorySlot> ().currentItem = null;
                    eventData.pointerDrag.GetComponent<InventorySlot> ().hasArmor = true;
                    eventData.pointerDrag.GetComponent<InventorySlot> ().hasItem = false;

                    GetComponentInChildren<InventorySlot> ().onSwap ();
                    eventData.pointerDrag.GetComponent<InventorySlot> ().onSwap ();
                }
            }
        }
    }
}
