/*
 * Plain holder for thirty item slots and four equipped item slots.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class Inventory : MonoBehaviour
{
    public Item[] items = new Item[30];
    public Item[] equippedItems = new Item[4];
}
