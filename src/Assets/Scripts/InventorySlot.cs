/*
 * A draggable inventory UI slot that holds an Item or, when it has no item, an Armor. onSwap syncs
 * the slot's sprite, tint and hasItem/hasArmor flags with its contents. It runs when the slot is
 * enabled or filled by GlobalInventory, and on equip slots it also asks EquipSlots to refresh.
 * Hovering fills the shared title and stats texts, and pressing scales the icon. Dragging moves
 * the icon to HighPrioParent, and releasing snaps it back to its original parent, sibling index
 * and offset.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class InventorySlot : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
{
    public bool hasItem;
    public bool hasArmor;
    public Item currentItem;
    public Armor currentArmor;

    private RectTransform rectTransform;
    private CanvasGroup canvasGroup;
    public Image imageDisplayed;

    public Transform HighPrioParent;
    private Transform parent;
    private int index;

    public bool equipSlot;
    public string equipType;
    public GameObject equipHolder;

    /// <summary>
    /// Fallback item used when currentItem is null; it must be assigned, since onSwap reads its
    /// itemType.
    /// </summary>
    public Item Empty;

    public GameObject titleText;
    public GameObject statsText;

    private void Awake()
    {
        // UI objects are found by name, so the scene needs objects named HoverTitle,
        // HoverItemStats, EquipSlots and InventoryBackGround.
        titleText = GameObject.Find("HoverTitle");
        statsText = GameObject.Find("HoverItemStats");
        equipHolder = GameObject.Find("EquipSlots");
        HighPrioParent = GameObject.Find("InventoryBackGround").transform;
        rectTransform = GetComponent<RectTransform>();
        canvasGroup = GetComponent<CanvasGroup>();
        imageDisplayed = GetComponent<Image>();
        // Remembers the starting parent and sibling index so OnEndDrag can put the slot back where
        // it was.
        parent = gameObject.transform.parent;
        index = rectTransform.GetSiblingIndex();
    }
    private void OnEnable()
    {
        // Awake runs before OnEnable, so imageDisplayed and equipHolder are cached before this
        // first onSwap.
        onSwap();
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        string stats = "";
        // Without an item, the title is left as it is and the stats text is cleared.
        if (hasItem)
        {
            titleText.GetComponent<Text>().text = currentItem.itemName;
            // Guns list four stats, swords add cleave, and fists or other types show no stats.
            if (currentItem.itemType == "Gun")
            {
                stats = currentItem.Damage.ToString("0.00") + " Damage\n"
                + currentItem.attackSpeed.ToString("0.00") + " Attack Speed\n"
                + currentItem.attackRange.ToString("0.00") + " Range\n"
                + currentItem.knockback.ToString("0.00") + " Knockback\n";
            }
            else if (currentItem.itemType == "Sword")
            {
                stats = currentItem.Damage.ToString("0.00") + " Damage\n"
                + currentItem.attackSpeed.ToString("0.00") + " Attack Speed\n"
                + currentItem.attackRange.ToString("0.00") + " Range\n"
                + currentItem.knockback.ToString("0.00") + " Knockback\n"
                + currentItem.cleave.ToString("0.00") + " Cleave\n";
            }
            else if (currentItem.itemType == "Fists")
            {
                stats = "";
            }
        }

        statsText.GetComponent<Text>().text = stats;
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        titleText.GetComponent<Text>().text = "";
        statsText.GetComponent<Text>().text = "";
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        gameObject.transform.localScale = new Vector3(.7f, .7f, 1);
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        // Turning off raycast blocking lets pointer events reach whatever lies under the dragged
        // icon.
        canvasGroup.blocksRaycasts = false;
        transform.SetParent(HighPrioParent);
    }
    public void OnDrag(PointerEventData eventData)
    {
        transform.position = Input.mousePosition;
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        canvasGroup.blocksRaycasts = true;
        transform.SetParent(parent);
        rectTransform.SetSiblingIndex(index);
        // Resets to a fixed local offset inside the slot after restoring the parent and order.
        transform.localPosition = new Vector3(3f, 2.8f, 0);
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        gameObject.transform.localScale = new Vector3(0.6f, 0.6f, 1);
    }
    public void onSwap()
    {
        // A null item becomes Empty, so the type checks below never read through null.
        if (currentItem == null)
        {
            currentItem = Empty;
            hasItem = false;
        }
        // Fists are drawn fully transparent and count as no item, so such a slot is free for
        // GlobalInventory and can show armor. An unrecognized itemType leaves hasItem unchanged.
        if (currentItem.itemType == "Fists") { imageDisplayed.sprite = null; gameObject.GetComponent<CanvasRenderer>().SetColor(new Color(0, 0, 0, 0)); hasItem = false; }
        else if (currentItem.itemType == "Sword") { imageDisplayed.sprite = currentItem.inventoryImage; GetComponent<CanvasRenderer>().SetColor(currentItem.color); hasItem = true; }
        else if (currentItem.itemType == "Gun") { imageDisplayed.sprite = currentItem.inventoryImage; GetComponent<CanvasRenderer>().SetColor(currentItem.color); hasItem = true; }
        else if (currentItem.itemType == "Bow") { imageDisplayed.sprite = currentItem.inventoryImage; GetComponent<CanvasRenderer>().SetColor(currentItem.color); hasItem = true; }
        if (!hasItem)
        {
            // Only armor of type Boots gets an icon; other armor types leave hasArmor unchanged.
            if (currentArmor == null) { imageDisplayed.sprite = null; gameObject.GetComponent<CanvasRenderer>().SetColor(new Color(0, 0, 0, 0)); hasArmor = false; }
            else if (currentArmor.armorType == "Boots") { imageDisplayed.sprite = currentArmor.inventoryImage; GetComponent<CanvasRenderer>().SetColor(currentArmor.color); hasArmor = true; }
        }
        if (equipSlot == true)
        {
            // Sets a flag rather than refreshing directly; EquipSlots applies it on its next
            // Update.
            equipHolder.GetComponent<EquipSlots>().refreshes = true;
        }
    }
    private void Update()
    {
    }
}
