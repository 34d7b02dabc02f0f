/*
 * spawnItem asks the generateItem component to produce TheItem. If one was set, it is tinted with
 * spawnColor, activated and moved to this object's position.
 */
using UnityEngine;

public class ItemDrop : MonoBehaviour
{
    public void spawnItem()
    {
        gameObject.GetComponent<generateItem>().generateTheItem();
        if(gameObject.GetComponent<generateItem>().TheItem != null)
        {
            gameObject.GetComponent<generateItem>().TheItem.GetComponent<Renderer>().material.color = gameObject.GetComponent<generateItem>().spawnColor;
            gameObject.GetComponent<generateItem>().TheItem.SetActive(true);
            gameObject.GetComponent<generateItem>().TheItem.transform.position = gameObject.transform.position;
        }
    }
}
