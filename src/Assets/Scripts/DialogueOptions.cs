/*
 * Yes/no choice box for a Dialogue: updateOptions writes the button labels, and optionYes either
 * opens the shop or continues the conversation. optionNo always restores mouse look, relocks the
 * cursor and advances the target's line.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogueOptions : MonoBehaviour
{
    public string button1;
    public Text button1txt;
    public string button2;
    public Text button2txt;
    public bool quest;
    public bool shop;
    public Dialogue CurrentTarget;
    public GameObject Shopmenu;
    public Shopkeeper sk;

    public void updateOptions()
    {
        button1txt.text = button1;
        button2txt.text = button2;
    }

    public void optionYes()
    {
        Debug.Log("test yes");
        // Shop takes priority: the menu is given the shopkeeper and this conversation, and the
        // dialogue is not advanced here.
        if (shop)
        {
            Shopmenu.SetActive(true);
            Shopmenu.GetComponent<ShopInventoryLoader>().sk = sk;
            Shopmenu.GetComponent<ShopInventoryLoader>().currentDialogue = CurrentTarget;
            Shopmenu.GetComponent<ShopInventoryLoader>().transfer();
        }
        else if (!quest)
        {
            GameObject.Find("Grog").GetComponentInChildren<MouseLook>().menu = false;
            Cursor.lockState = CursorLockMode.Locked;
            CurrentTarget.NextLine();
        }
    }
    public void optionNo()
    {
        Debug.Log("test no");
        GameObject.Find("Grog").GetComponentInChildren<MouseLook>().menu = false;
        Cursor.lockState = CursorLockMode.Locked;
        CurrentTarget.NextLine();
    }
}
