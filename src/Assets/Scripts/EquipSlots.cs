/*
 * Mirrors the inventory's equip slots onto the player. refresh copies the four weapon slots' items
 * into Player.equippedItems, and their sprites and colors into images. It also copies the armor in
 * armorSlots[3] into equippedArmor[3], then reapplies the armor stats. InventorySlot.onSwap on an
 * equip slot only raises refreshes, and Update runs the refresh once on the next frame and clears
 * the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipSlots : MonoBehaviour
{
    public GameObject[] weaponSlots;
    public GameObject[] armorSlots;
    public GameObject Player;

    public Image[] images;

    public bool refreshes;

    public void refresh()
    {
        // Reading currentItem.color needs a non-null item; InventorySlot.onSwap replaces a null
        // item with its Empty item, so slots that have run onSwap meet this.
        Player.GetComponent<Player>().equippedItems[0] = weaponSlots[0].GetComponentInChildren<InventorySlot>().currentItem;
        images[0].sprite = weaponSlots[0].GetComponentInChildren<InventorySlot>().imageDisplayed.sprite;
        images[0].color = weaponSlots[0].GetComponentInChildren<InventorySlot>().currentItem.color;
        Player.GetComponent<Player>().equippedItems[1] = weaponSlots[1].GetComponentInChildren<InventorySlot>().currentItem;
        images[1].sprite = weaponSlots[1].GetComponentInChildren<InventorySlot>().imageDisplayed.sprite;
        images[1].color = weaponSlots[1].GetComponentInChildren<InventorySlot>().currentItem.color;
        Player.GetComponent<Player>().equippedItems[2] = weaponSlots[2].GetComponentInChildren<InventorySlot>().currentItem;
        images[2].sprite = weaponSlots[2].GetComponentInChildren<InventorySlot>().imageDisplayed.sprite;
        images[2].color = weaponSlots[2].GetComponentInChildren<InventorySlot>().currentItem.color;
        Player.GetComponent<Player>().equippedItems[3] = weaponSlots[3].GetComponentInChildren<InventorySlot>().currentItem;
        images[3].sprite = weaponSlots[3].GetComponentInChildren<InventorySlot>().imageDisplayed.sprite;
        images[3].color = weaponSlots[3].GetComponentInChildren<InventorySlot>().currentItem.color;
        // Only the fourth armor slot is read, matching the boots index used by ArmorStatUpdate.
        Player.GetComponent<Player>().equippedArmor[3] = armorSlots[3].GetComponentInChildren<InventorySlot>().currentArmor;
        Player.GetComponent<ArmorStatUpdate>().UpdateTheStats();

    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if(refreshes == true)
        {
            refresh();
            refreshes = false;
        }
    }
}
