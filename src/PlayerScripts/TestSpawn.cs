/*
 * Test spawner used by Player's f and c keys: Spawn clones the slime prefab here, and SpawnWeap
 * adds a new Sword1 to GlobalInventory's list.
 */
using UnityEngine;

public class TestSpawn : MonoBehaviour
{
    public GameObject slime;
    public GameObject sword; //not used
    public GameObject globalinv;

    public void Spawn()
    {
        Instantiate(slime, gameObject.transform.position, Quaternion.identity);
    }

    public void SpawnWeap()
    {
        Sword1 item = new Sword1();
        globalinv.GetComponent<GlobalInventory>().GlobalItemList.Add(item);
    }
}
