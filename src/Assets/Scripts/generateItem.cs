/*
 * Rolls a weapon drop. With probability dropRate it instantiates a random prefab and picks a
 * random modifier. It scales the base stats by that modifier's multipliers, then writes the name,
 * stats and color into the new object's Item and calls updateStats. generateModifier must run
 * before the stats are copied, because it sets the mod fields.
 */
using UnityEngine;

public class generateItem : MonoBehaviour {

    public GameObject[] prefabs;

    public GameObject TheItem;
    public Modifier modifier;
    public Modifier[] modifiers;

    public string prefix;
    public float dropRate;
    public float baseDamage;
    float modDamage;
    public float baseSpeed;
    float modSpeed;
    public float baseRange;
    float modRange;
    public float baseKnockback;
    float modKB;
    public float baseCleave;
    float modCleave;
    public Color spawnColor;

    // Start is called before the first frame update
    void Start() {

    }

    public void generateTheItem() {
        // Random.value is never negative, so a dropRate of 0 or less never drops, and a dropRate
        // above 1 always does.
        if (Random.value < dropRate) {
            TheItem = Instantiate(prefabs[Random.Range(0, prefabs.Length)]);

            generateModifier();
            TheItem.SetActive(false);
            TheItem.GetComponent<Item>().itemName = modifier.title + prefix + " " + TheItem.GetComponent<Item>().itemType;

            TheItem.GetComponent<Item>().Damage = modDamage;
            TheItem.GetComponent<Item>().attackSpeed = modSpeed;
            TheItem.GetComponent<Item>().attackRange = modRange;
            TheItem.GetComponent<Item>().knockback = modKB;
            TheItem.GetComponent<Item>().cleave = modCleave;
            TheItem.GetComponent<Item>().color = spawnColor;
            TheItem.GetComponent<Item>().updateStats();
        }
    }


    void generateModifier() {

        modifier = modifiers[Random.Range(0, modifiers.Length)];
        // Each stat is its base value times the modifier's multiplier; for example, baseDamage 10
        // with damageAMP 1.5 gives 15.
        modDamage = baseDamage * modifier.damageAMP;
        modSpeed = baseSpeed * modifier.speedAMP;
        modRange = baseRange * modifier.rangeAMP;
        modKB = baseKnockback * modifier.knockBackAMP;
        modCleave = baseCleave * modifier.cleaveAMP;
    }

    // Update is called once per frame
    void Update() {

        
      
    }
}
