/*
 * On contact with a Player-tagged collider, this item is moved under GlobalInventory, added to the
 * item list and deactivated in the world. It is then put in the first free inventory slot.
 */
using UnityEngine;

public class ItemCollide : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            this.gameObject.transform.parent = GameObject.Find("GlobalInventory").transform;
            GameObject.Find("GlobalInventory").GetComponent<GlobalInventory>().GlobalItemList.Add(this.gameObject.GetComponent<Item>());
            this.gameObject.SetActive(false);
            GameObject.Find("GlobalInventory").GetComponent<GlobalInventory>().UpdateList(this.gameObject.GetComponent<Item>());
        }
    }
}
