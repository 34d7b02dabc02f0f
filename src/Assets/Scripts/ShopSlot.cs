/*
 * Handles something dropped onto a shop slot by swapping the contents of the dragged
 * ShopInventorySlot with the ShopInventorySlot under this slot. Each branch copies the values
 * across and, when the two kinds differ, resets hasItem and hasArmor on both sides. It then calls
 * onSwap on both slots, so each one sees its final contents. A slot with no child ignores the
 * drop.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ShopSlot : MonoBehaviour, IDropHandler {
    /// <summary>
    /// Swap temporaries kept as fields; they only carry a value between reading one side and
    /// writing the other.
    /// </summary>
    Item tempItem;
    Armor tempArmor;
    public void OnDrop(PointerEventData eventData) {
        if (transform.childCount > 0) {
            // The dragged object is expected to carry a ShopInventorySlot, and its hasArmor flag
            // chooses between moving armor and moving an item.
            if (eventData.pointerDrag.GetComponent<ShopInventorySlot>().hasArmor) {
                if (GetComponentInChildren<ShopInventorySlot> ().hasItem) {
                    tempItem = GetComponentInChildren<ShopInventorySlot> ().currentItem;
                    // The dragged armor is read here, before the dragged side's currentArmor is
                    // cleared below, so these writes must stay in this order.
                    GetComponentInChildren<ShopInventorySlot> ().currentArmor = eventData.pointerDrag.GetComponent<ShopInventorySlot> ().currentArmor;
                    eventData.pointerDrag.GetComponent<ShopInventorySlot> ().currentItem = tempItem;

                    GetComponentInChildren<ShopInventorySlot> ().currentItem = null;
                    GetComponentInChildren<ShopInventorySlot> ().hasItem = false;
                    GetComponentInChildren<ShopInventorySlot> ().hasArmor = true;

                    eventData.pointerDrag.GetComponent<ShopInventorySlot> ().currentArmor = null;
                    eventData.pointerDrag.GetComponent<ShopInventorySlot> ().hasArmor = false;
                    eventData.pointerDrag.GetComponent<ShopInventorySlot> ().hasItem = true;

                    GetComponentInChildren<ShopInventorySlot> ().onSwap ();
                    eventData.pointerDrag.GetComponent<ShopInventorySlot> ().onSwap ();
                } else {
                    // The target holds no item, so armor goes both ways: the armor references
                    // trade places and the flags stay as they were.
                    tempArmor = GetComponentInChildren<ShopInventorySlot> ().currentArmor;
                    GetComponentInChildren<ShopInventorySlot> ().currentArmor = eventData.pointerDrag.GetComponent<ShopInventorySlot> ().currentArmor;
                    eventData.pointerDrag.GetComponent<ShopInventorySlot> ().currentArmor = tempArmor;

                    GetComponentInChildren<ShopInventorySlot> ().onSwap ();
                    eventData.pointerDrag.GetComponent<ShopInventorySlot> ().onSwap ();
                }
            } else {
                if (GetComponentInChildren<ShopInventorySlot> ().hasItem) {
                    tempItem = GetComponentInChildren<ShopInventorySlot> ().currentItem;
                    GetComponentInChildren<ShopInventorySlot> ().currentItem = eventData.pointerDrag.GetComponent<ShopInventorySlot> ().currentItem;
                    eventData.pointerDrag.GetComponent<ShopInventorySlot> ().currentItem = tempItem;

                    GetComponentInChildren<ShopInventorySlot> ().onSwap ();
                    eventData.pointerDrag.GetComponent<ShopInventorySlot> ().onSwap ();
                } else {
                    // A dragged item lands on a target without an item: the item moves in, the
                    // target's armor moves out and both flag pairs flip. A target holding neither
                    // gets the item and passes a null armor back.
                    tempArmor = GetComponentInChildren<ShopInventorySlot> ().currentArmor;
                    GetComponentInChildren<ShopInventorySlot> ().currentItem = eventData.pointerDrag.GetComponent<ShopInventorySlot> ().currentItem;
                    eventData.pointerDrag.GetComponent<ShopInventorySlot> ().currentArmor = tempArmor;

                    GetComponentInChildren<ShopInventorySlot> ().currentArmor = null;
                    GetComponentInChildren<ShopInventorySlot> ().hasItem = true;
                    GetComponentInChildren<ShopInventorySlot> ().hasArmor = false;

                    eventData.pointerDrag.GetComponent<ShopInventorySlot> ().currentItem = null;
                    eventData.pointerDrag.GetComponent<ShopInventorySlot> ().hasArmor = true;
                    eventData.pointerDrag.GetComponent<ShopInventorySlot> ().hasItem = false;

                    GetComponentInChildren<ShopInventorySlot> ().onSwap ();
                    eventData.pointerDrag.GetComponent<ShopInventorySlot> ().onSwap ();
                }
            }
        }
    }
}
