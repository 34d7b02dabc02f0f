/*
 * When a Player-tagged collider enters the trigger, this armor is moved under GlobalInventory and
 * recorded in its armor list. It is then deactivated in the world and placed in the first free
 * non-equip inventory slot.
 */
using UnityEngine;

public class ArmorCollide : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            this.gameObject.transform.parent = GameObject.Find("GlobalInventory").transform;
            GameObject.Find("GlobalInventory").GetComponent<GlobalInventory>().GlobalArmorList.Add(this.gameObject.GetComponent<Armor>());
            this.gameObject.SetActive(false);
            GameObject.Find("GlobalInventory").GetComponent<GlobalInventory>().UpdateList(this.gameObject.GetComponent<Armor>());
        }
    }
}
