/*
 * Moves items between the player's inventory and the shop screen. transfer fills the shop slots
 * with newly generated items built from the current Shopkeeper's settings, then copies the 30
 * inventory slots into the shop's own slot copies. UnTransfer copies those 30 back, destroys
 * whatever is left in the shop slots, closes the screen and moves the Dialogue to a closing line.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShopInventoryLoader : MonoBehaviour
{
    public InventorySlot[] slots;
    public ShopInventorySlot[] invSlots;
    public ShopInventorySlot[] shopslots;
    public Shopkeeper sk;
    public generateItem gen;
    public List<GameObject> GenItems;
    public Dialogue currentDialogue;
    /// <summary>
    /// Set when the screen is closed with tab, which selects the last dialogue line instead of the
    /// second-to-last.
    /// </summary>
    private bool tab;
    
    void Update()
    {
        if(Input.GetKeyDown("tab"))
        {
            tab = true;
            UnTransfer();
        }
    }
    public void transfer()
    {


        //load the generated items
        int NumOfItems = Random.Range(sk.numOfItems- sk.numOfItemsFlux, sk.numOfItems + sk.numOfItemsFlux+1);
        // The shopkeeper's base stats are copied into the generator before any item is made.
        gen.prefabs = sk.weaponTypes;
        gen.prefix = sk.prefix;
        gen.baseDamage = sk.damage;
        gen.baseSpeed = sk.speed;
        gen.baseRange = sk.range;
        gen.baseKnockback = sk.knockBack;
        gen.baseCleave = sk.cleave;
        gen.spawnColor = sk.color;

        // NumOfItems is drawn from numOfItems ± numOfItemsFlux inclusive, because integer
        // Random.Range excludes its upper bound: values 5 and 2 give 3 to 7 items.
        for(int i = 0; i < NumOfItems; i++)
        {
        gen.generateTheItem();
        gen.TheItem.transform.parent = GameObject.Find("GlobalInventory").transform;
        GenItems.Add(gen.TheItem); 
        }

        // Shop slots are filled by index, so shopslots needs at least as many entries as items
        // generated.
        for(int i = 0; i<GenItems.Count; i++)
        {
            shopslots[i].currentItem = GenItems[i].GetComponent<Item>();
            shopslots[i].onSwap();
        }


        //load the inventory items
        for(int i = 0 ; i < 30; i++)
        {
        // Each shop-side slot is cleared first so that an empty inventory slot does not keep an
        // old item; onSwap then sets hasItem from what was copied.
        invSlots[i].currentItem = null;
        invSlots[i].currentArmor = null;
        invSlots[i].hasArmor = false;
        if(slots[i].hasItem)
            {
                invSlots[i].currentItem = slots[i].currentItem;
                invSlots[i].onSwap();
            }
        else if(slots[i].hasArmor)
            {
                invSlots[i].currentArmor = slots[i].currentArmor;
                invSlots[i].onSwap();
            }
        else
            {
                invSlots[i].onSwap();
            }
        }


    }

    public void UnTransfer()
    {
        // The copy-back mirrors transfer, so changes made on the shop screen reach the inventory
        // slots; the loop also requires 30 shop slots.
        for(int i = 0 ; i < 30; i++)
        {
            slots[i].currentItem = null;
            slots[i].currentArmor = null;
            slots[i].hasArmor = false;
            if(invSlots[i].hasItem == true)
            {
                slots[i].currentItem = invSlots[i].currentItem;
                slots[i].onSwap();
            }
            else if(invSlots[i].hasArmor == true)
            {
                slots[i].currentArmor = invSlots[i].currentArmor;
                slots[i].onSwap();
            }
            else
            {
                slots[i].onSwap();
            }

            if(shopslots[i].hasItem == true)
            {
                Destroy(shopslots[i].currentItem.gameObject);
                shopslots[i].currentItem = null;
                shopslots[i].onSwap();
            }
            else if(shopslots[i].hasArmor == true)
            {
                Destroy(shopslots[i].currentArmor.gameObject);
                shopslots[i].currentArmor = null;
                shopslots[i].onSwap();
            }
            GenItems.Clear();
        }

        // Closing by button lands on the second-to-last dialogue line and closing by tab on the
        // last. Both deactivate this screen and toggle the player's menu twice, which keeps its
        // value and re-syncs the cursor and controls.
        if(tab!=true)
        {
        gameObject.SetActive(false);
        GameObject.Find("Grog").GetComponent<Player>().menuOpen();   
        GameObject.Find("Grog").GetComponent<Player>().menuOpen(); 
        currentDialogue.index = currentDialogue.lines.Length-2;
        sk = null;
        currentDialogue.NextLine();
        }
        else
        {
        gameObject.SetActive(false);
        GameObject.Find("Grog").GetComponent<Player>().menuOpen();   
        GameObject.Find("Grog").GetComponent<Player>().menuOpen(); 
        currentDialogue.index = currentDialogue.lines.Length-1;
        sk = null;
        currentDialogue.NextLine();
        tab = false;  
        }
    }
}
