/*
 * Holds shop settings: item counts, weapon type prefabs and base weapon stats.
 */
using UnityEngine;

public class Shopkeeper : MonoBehaviour
{
	public int numOfItems;
	public int numOfItemsFlux;
	public GameObject[] weaponTypes;

	public string prefix;
	public float damage;
	public float speed;
	public float range;
	public float knockBack;
	public float cleave;
	public Color color;
}
