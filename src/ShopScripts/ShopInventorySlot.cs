/*
 * Draggable shop-screen slot that holds either an item or a piece of armor. onSwap runs on enable
 * and whenever the loader changes the slot's contents, and it sets the sprite, tint and
 * hasItem/hasArmor flags from the stored object. The pointer handlers show stats on hover, shrink
 * the slot while it is pressed, and lift it to the ShopMenu parent while it follows the mouse.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class ShopInventorySlot : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
{
    public bool hasItem;
    public bool hasArmor;
    public Item currentItem;
    public Armor currentArmor;
    private RectTransform rectTransform;
    private CanvasGroup canvasGroup;
    private Image imageDisplayed;
    public Transform HighPrioParent;
    private Transform parent;
    private int index;
    public GameObject titleText;
    public GameObject statsText;


    void Awake()
    {
        // These lookups are by name, so ItemTitle, ItemStats and ShopMenu must exist when the slot
        // wakes.
        titleText = GameObject.Find("ItemTitle");
        statsText = GameObject.Find("ItemStats");
        HighPrioParent = GameObject.Find("ShopMenu").transform;
        rectTransform = GetComponent<RectTransform>();
        canvasGroup = GetComponent<CanvasGroup>();
        imageDisplayed = GetComponent<Image>();
        // The home parent and sibling position are recorded once, so that a drag can put the slot
        // back.
        parent = gameObject.transform.parent;
        index = rectTransform.GetSiblingIndex();
    }
    void OnEnable()
    {
        onSwap();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // The title is set only when hasItem is true; only Gun and Sword produce stats text, with
        // Sword adding cleave, and values show two decimals, e.g. 12.5 as 12.50.
        string Stats ="";
        if(hasItem == true)
        {
            titleText.GetComponent<Text>().text = currentItem.itemName;
            if(currentItem.itemType == "Gun")
            {
                Stats = currentItem.Damage.ToString("0.00") + " Damage\n" + currentItem.attackSpeed.ToString("0.00") + 
                " Attack Speed\n" + currentItem.attackRange.ToString("0.00") + " Range\n" + currentItem.knockback.ToString("0.00") + " Knockback\n";
            }
            else if(currentItem.itemType == "Sword")
            {
                Stats = currentItem.Damage.ToString("0.00") + " Damage\n" + currentItem.attackSpeed.ToString("0.00") + " Attack Speed\n" + currentItem.attackRange.ToString("0.00") +
                 " Range\n" + currentItem.knockback.ToString("0.00") + " Knockback\n" + currentItem.cleave.ToString("0.00") + " Cleave\n";
            }
            else if(currentItem.itemType == "Fists")
            {
                Stats = "";
            }
        }
        
        
        statsText.GetComponent<Text>().text = Stats;
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        titleText.GetComponent<Text>().text = "";
        statsText.GetComponent<Text>().text = "";

    }

    public void OnPointerDown(PointerEventData eventData)
    {
        gameObject.transform.localScale = new Vector3(0.7f,0.7f,1f);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // Turning off raycast blocking lets the pointer reach whatever lies under the dragged
        // slot, and reparenting to ShopMenu makes it draw on top of its former siblings.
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
        // The slot returns to its saved parent and sibling index at a fixed local position of (3,
        // 2.8), not at the position it had before the drag.
        rectTransform.SetSiblingIndex(index);
        transform.localPosition = new Vector3(3f,2.8f,0f);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Release sets the scale to 0.6, undoing the 0.7 scale applied on press.
        gameObject.transform.localScale = new Vector3(0.6f,0.6f,1f);
    }
    //this function swaps the slot image when the trade is completed.
    public void onSwap()
    {
        // The item type decides the display: null and Fists show no sprite and clear hasItem, and
        // Fists also makes the slot fully transparent; Sword, Gun and Bow show the item's sprite
        // tinted by its color. Any other type leaves hasItem unchanged.
        if(currentItem == null)
        {
            imageDisplayed.sprite = null;
            hasItem = false;
        }
        else if(currentItem.itemType == "Fists")
        {
            imageDisplayed.sprite = null;
            gameObject.GetComponent<CanvasRenderer>().SetColor(new Color(0,0,0,0));
            hasItem = false;
        }
        else if(currentItem.itemType == "Sword")
        {
            imageDisplayed.sprite = currentItem.inventoryImage;
            GetComponent<CanvasRenderer>().SetColor(currentItem.color);
            hasItem = true;
        }
        else if(currentItem.itemType == "Gun")
        {
            imageDisplayed.sprite = currentItem.inventoryImage;
            GetComponent<CanvasRenderer>().SetColor(currentItem.color);
            hasItem = true;
        }
        else if(currentItem.itemType == "Bow")
        {
            imageDisplayed.sprite = currentItem.inventoryImage;
            GetComponent<CanvasRenderer>().SetColor(currentItem.color);
            hasItem = true;
        }

        // Armor is checked only when there is no displayable item: null armor clears the slot to
        // transparent, and Boots is the only armor type shown; other types leave the image and
        // hasArmor as they were.
        if(hasItem == false)
        {
        if(currentArmor == null)
        {
            imageDisplayed.sprite = null;
            gameObject.GetComponent<CanvasRenderer>().SetColor(new Color(0,0,0,0));
            hasArmor = false;
        }
        else if(currentArmor.armorType == "Boots")
        {
            imageDisplayed.sprite = currentArmor.inventoryImage;
            GetComponent<CanvasRenderer>().SetColor(currentArmor.color);
            hasArmor = true;
        } 
        }
        
    }
}
