/*
 * Central player controller: tracks health, the four equipped items, and menu, dialogue and attack
 * state, and turns mouse and key input into weapon swaps, melee hits, bow shots and menu or
 * dialogue toggles. A melee swing is timed: Update counts attackCurrentCooldown down and
 * sphere-casts from the camera when it passes HitTimeCD, then calls attack to damage, push and
 * flash each enemy hit. A bow instead charges a projectile while the button is held and launches
 * it on release. menuOpen keeps the menu flag mirrored in MouseLook and PlayerMovement.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    public float moveSpeed;
    public float jumpHeight;


    public float MaxHealth;
    public float currentHealth;
    public Item currentitem;
    public int currentItemNumber;
    /// <summary>
    /// Scrolling cycles currentItemNumber through indices 0 to 3 of this array, and Start equips
    /// index 0, so every entry must be set.
    /// </summary>
    public Item[] equippedItems = new Item[4];
    public Armor[] equippedArmor = new Armor[4];
    public GameObject[] baseItems;
    public GameObject UISelector; 
    public bool canAttack;
    /// <summary>
    /// Counts down from the item's attack time after a swing or shot; a new attack is blocked until
    /// it reaches zero.
    /// </summary>
    public float attackCurrentCooldown;
    /// <summary>
    /// Remaining-cooldown value at which the next melee hit lands; after each extra hit it is
    /// lowered by the multi-hit spacing.
    /// </summary>
    public float HitTimeCD;
    public int NumOfShot;
    private bool hasAttacked;
    private bool leftAttack;  //if it was a left (true) or right (false) attack
    public GameObject TestSpawner;
    private GameObject Proj;
    private bool ProjSpawned;
    /// <summary>
    /// Seconds of charge left while drawing the bow; on release it becomes the 0–1 power fraction.
    /// </summary>
    private float magnitudeShot;
    Camera cam;
    public LayerMask lm;

    public bool menu;
    public GameObject Menu;

    public bool canDialogue;
    public GameObject currentNPC;
    public bool inDialogue;
    public Text npcPopup;

    /// <summary>
    /// Applies one melee hit to the Enemy above the hit collider: hand true uses the left-click
    /// stats, false the R (right-click) stats. Health drops directly, knockback points from the
    /// player toward the enemy, and hurt plays the enemy's hit feedback.
    /// </summary>
    void attack(GameObject enemy, bool hand)
    {
        if(hand)
        {
            enemy.GetComponentInParent<Enemy>().currentHealth -= currentitem.Damage;
            enemy.GetComponentInParent<Enemy>().knockBack(enemy.GetComponentInParent<Transform>().position - gameObject.GetComponentInParent<Transform>().position, currentitem.knockback);
            enemy.GetComponentInParent<Enemy>().hurt();
        }
        else
        {

            enemy.GetComponentInParent<Enemy>().currentHealth -= currentitem.DamageR;
            enemy.GetComponentInParent<Enemy>().knockBack(enemy.GetComponentInParent<Transform>().position - gameObject.GetComponentInParent<Transform>().position, currentitem.knockbackR);
            enemy.GetComponentInParent<Enemy>().hurt();
        }
    }
    /// <summary>
    /// Entry point for enemy attacks; die runs on every hit that leaves health at or below zero,
    /// not only the first.
    /// </summary>
    public void takeDamage(float damage)
    {
        currentHealth -= damage;
        if(currentHealth <= 0){
            die();
        }
    }

    /// <summary>
    /// Opening shows the Menu object and frees the cursor; closing hides it and locks the cursor.
    /// Both copy the new flag into MouseLook on the child camera and into PlayerMovement.
    /// </summary>
    public void menuOpen()
    {
        if(menu == true)
        {
            Menu.SetActive(false);
            menu = false;
            Cursor.lockState = CursorLockMode.Locked;
            cam.GetComponent<MouseLook>().menu = false;
            gameObject.GetComponent<PlayerMovement>().menu = false;
        }

        else
        {
            Menu.SetActive(true);
            Cursor.lockState = CursorLockMode.None;
            cam.GetComponent<MouseLook>().menu = true;
            menu = true;
            gameObject.GetComponent<PlayerMovement>().menu = true;
        }
    }

    void die()
    {
        GameObject.Find("RawImageDead").GetComponent<DeathFunny>().OnDeath();
        Debug.Log("Grog has been slain.");
    }

    // Start is called before the first frame update
    void Start()
    {
        cam = GetComponentInChildren<Camera>();
        currentitem = equippedItems[0];
        currentitem.onSwap();
        canAttack = true;
        currentItemNumber = 0;
        // The two toggles leave menu at its starting value but push that state to the Menu object,
        // the cursor, MouseLook and PlayerMovement; cam must already be set because menuOpen uses
        // it.
        menuOpen();
        menuOpen();
    }

    // Update is called once per frame
    void Update()
    {
        // Weapon swapping is ignored while the menu or a dialogue is open, but the attack timers
        // below keep running.
        if(menu == false && inDialogue == false)
        {
            // Scrolling up moves to the next slot and wraps from 3 to 0; scrolling down goes back
            // and wraps from 0 to 3. Each swap calls offSwap on the old item and onSwap on the new
            // one, passes the new index to WeaponSelectUI, fires its Scrolled trigger only if the
            // selector was inactive, and resets its timer to 5.
            if (Input.GetAxis("Mouse ScrollWheel") > 0f)
            {
                if (currentItemNumber == 3)
                {
                    currentitem.offSwap();
                    currentItemNumber = 0;
                    currentitem = equippedItems[currentItemNumber];
                    currentitem.onSwap();
                    UISelector.GetComponent<WeaponSelectUI>().OnSelectionChange(currentItemNumber);
                    if (UISelector.GetComponent<WeaponSelectUI>().active == false)
                    {
                        UISelector.GetComponent<WeaponSelectUI>().ani.SetTrigger("Scrolled");
                    }
                    UISelector.GetComponent<WeaponSelectUI>().active = true;
                    UISelector.GetComponent<WeaponSelectUI>().timer = 5f;
                }
                else
                {
                    currentitem.offSwap();
                    currentItemNumber += 1;
                    currentitem = equippedItems[currentItemNumber];
                    currentitem.onSwap();
                    UISelector.GetComponent<WeaponSelectUI>().OnSelectionChange(currentItemNumber);
                    if (UISelector.GetComponent<WeaponSelectUI>().active == false)
                    {
                        UISelector.GetComponent<WeaponSelectUI>().ani.SetTrigger("Scrolled");
                    }
                    UISelector.GetComponent<WeaponSelectUI>().active = true;
                    UISelector.GetComponent<WeaponSelectUI>().timer = 5f;
                }
            }
            else if (Input.GetAxis("Mouse ScrollWheel") < 0f)
            {
                if(currentItemNumber==0){
                    currentitem.offSwap();
                    currentItemNumber = 3;
                    currentitem = equippedItems[currentItemNumber];
                    currentitem.onSwap();
                    UISelector.GetComponent<WeaponSelectUI>().OnSelectionChange(currentItemNumber);
                    if (UISelector.GetComponent<WeaponSelectUI>().active == false)
                    {
                        UISelector.GetComponent<WeaponSelectUI>().ani.SetTrigger("Scrolled");
                    }
                    UISelector.GetComponent<WeaponSelectUI>().active = true;
                    UISelector.GetComponent<WeaponSelectUI>().timer = 5f;
                }
                else{
                    currentitem.offSwap();
                    currentItemNumber -= 1;
                    currentitem = equippedItems[currentItemNumber];
                    currentitem.onSwap();
                    UISelector.GetComponent<WeaponSelectUI>().OnSelectionChange(currentItemNumber);
                    if (UISelector.GetComponent<WeaponSelectUI>().active == false)
                    {
                        UISelector.GetComponent<WeaponSelectUI>().ani.SetTrigger("Scrolled");
                    }
                    UISelector.GetComponent<WeaponSelectUI>().active = true;
                    UISelector.GetComponent<WeaponSelectUI>().timer = 5f;
                }
            }
        }

        if (currentitem.itemType != "Bow") // when the item is a not bow
        {
            Vector3 forward = cam.transform.forward;
            Vector3 origin = cam.transform.position;
            RaycastHit[] hits = null;

            // While a swing runs, the cooldown falls every frame and each time it drops to
            // HitTimeCD a cast fires. Example: attackTime 1, hitTime 0.6, multiHit 2 and spacing
            // 0.1 give hits at 0.6, 0.5 and 0.4 s remaining, and the next swing is allowed at 0.
            if (canAttack == false)
                {
                    if(leftAttack == true)
                    {
                        attackCurrentCooldown -= Time.deltaTime;
                        if(attackCurrentCooldown <= HitTimeCD && hasAttacked == false)
                        {
                            // A sphere of radius cleave is swept along the view direction for
                            // attackRange, filtered by the lm mask.
                            hits = Physics.SphereCastAll(origin, currentitem.cleave, forward, currentitem.attackRange, lm); 
                            // With zero cleave only the first entry of the result is considered,
                            // so at most one enemy is hit; a nonzero cleave hits every
                            // Enemy-tagged result.
                            if (currentitem.cleave == 0 && hits.Length >= 1)
                            {
                                if (hits[0].transform.tag == "Enemy")
                                {
                                    attack(hits[0].transform.gameObject, true);
                                }
                            }
                            else
                            {
                            foreach(RaycastHit hit in hits)
                                {
                                    if (hit.transform.tag == "Enemy")
                                    {
                                        attack(hit.transform.gameObject, true);
                                    }
                                }
                            }

                            if (NumOfShot > 0)
                            {
                                HitTimeCD -= currentitem.multiHitSpacing;
                                NumOfShot -= 1;
                            }
                            else
                            {
                                hasAttacked = true;
                            }

                        }
                        // The swing ends at zero cooldown: clicking is allowed again, and
                        // hasAttacked is cleared so the next swing can land hits.
                        if (attackCurrentCooldown <= 0)
                        {
                            canAttack = true;
                            hasAttacked = false;
                        } 
                    }
                    else
                    {
                        // The right-click swing uses the same timing as the left branch, with the
                        // item's R stats and attack(…, false).
                        attackCurrentCooldown -= Time.deltaTime;
                        if(attackCurrentCooldown <= HitTimeCD && hasAttacked == false)
                        {
                            hits = Physics.SphereCastAll(origin, currentitem.cleaveR, forward, currentitem.attackRangeR, lm); 
                            if (currentitem.cleaveR == 0 && hits.Length >= 1)
                            {
                                if (hits[0].transform.tag == "Enemy")
                                {
                                    attack(hits[0].transform.gameObject, false);
                                }
                            }
                            else
                            {
                            foreach(RaycastHit hit in hits)
                                {
                                    if (hit.transform.tag == "Enemy")
                                    {
                                        attack(hit.transform.gameObject, false);
                                    }
                                }
                            }

                            if (NumOfShot > 0)
                            {
                                HitTimeCD -= currentitem.multiHitSpacingR;
                                NumOfShot -= 1;
                            }
                            else
                            {
                                hasAttacked = true;
                            }

                        }
                        if (attackCurrentCooldown <= 0)
                        {
                            canAttack = true;
                            hasAttacked = false;
                        } 
                    }
                }

            if(menu == false && inDialogue == false)
            {
                // A click starts a swing only when none is running; the cooldown, hit time and
                // extra-hit count are loaded from the item, in their left or R variant.
                if (Input.GetMouseButtonDown(0) && canAttack)
                {
                    currentitem.playAnimation();
                    leftAttack=true;
                    canAttack = false;
                    attackCurrentCooldown = currentitem.attackTime;     
                    HitTimeCD = currentitem.hitTime;
                    NumOfShot = currentitem.multiHit;
                }
                if (Input.GetMouseButtonDown(1) && canAttack)
                {
                    currentitem.playAnimationR();
                    leftAttack=false;
                    canAttack = false;
                    attackCurrentCooldown = currentitem.attackTimeR;
                    HitTimeCD = currentitem.hitTimeR;
                    NumOfShot = currentitem.multiHitR;
                }
            }

        }
        else // when the item is a bow
        {
            // The bow cooldown ticks only while leftAttack is set, which every bow release does;
            // hasAttacked is not used for bows.
            if(canAttack == false)
            {
                if(leftAttack == true)
                {
                    attackCurrentCooldown -= Time.deltaTime;
                    if (attackCurrentCooldown <= 0)
                    {
                        canAttack = true;
                    } 
                } 
            }
            if(menu == false && inDialogue == false)
            {
                // While the left button is held, the first frame spawns the projectile on the
                // weapon model, aimed like the camera and without gravity; later frames count
                // magnitudeShot down from hitTime as the draw charge.
                if (Input.GetMouseButton(0) && canAttack)
                {
                    if (ProjSpawned == true)
                {
                        magnitudeShot-=Time.deltaTime;
                    }
                    else
                    {
                        Proj = Instantiate(currentitem.CurrentProjectile, currentitem.ProjectileSpawnPoint.transform.position,Quaternion.identity);
                        Proj.transform.parent = currentitem.WeaponModel.transform;
                        Proj.transform.rotation = cam.transform.rotation;
                        Proj.GetComponent<Rigidbody>().useGravity = false;

                        ProjSpawned = true;
                        magnitudeShot = currentitem.hitTime;    
                    }

                    
                }

                if (Input.GetMouseButtonUp(0) && canAttack)
                {
                        // The charge fraction is time held ÷ hitTime, clamped to 0–1: with hitTime
                        // 1 and 0.4 s held, 0.6 is left and the fraction is 0.4; holding for 1 s
                        // or longer gives 1.
                        magnitudeShot = Mathf.Clamp01((currentitem.hitTime - magnitudeShot) / currentitem.hitTime);
                        Proj.transform.parent = null;
                        Proj.GetComponent<Rigidbody>().useGravity = true;
                        // Launch force and the Arrow's knockback both scale with the fraction, but
                        // damage does not; the projectile is unparented and given gravity first.
                        Proj.GetComponent<Rigidbody>().AddForce(cam.transform.forward * currentitem.attackRange * magnitudeShot);
                        Proj.GetComponent<Arrow>().enabled = true;
                        Proj.GetComponent<Arrow>().damage = currentitem.Damage;
                        Proj.GetComponent<Arrow>().knockBack = currentitem.knockback * magnitudeShot;
                        Proj.GetComponent<Arrow>().player = gameObject;
                        canAttack = false;
                        leftAttack = true;
                        ProjSpawned = false;
                        attackCurrentCooldown = currentitem.attackTime; 
                }
            }
        }
        if (Input.GetKeyDown("f"))
        {
            TestSpawner.GetComponent<TestSpawn>().Spawn();
        }
        if (Input.GetKeyDown("c"))
        {
            TestSpawner.GetComponent<TestSpawn>().SpawnWeap();
        }
        // Tab is checked outside the menu and dialogue gate, so it toggles the menu in any state.
        if (Input.GetKeyDown("tab"))
        {
            menuOpen();
        }
        // canDialogue and currentNPC are not assigned in this class; pressing e starts the NPC's
        // Dialogue, and the inDialogue flag stops it from being restarted.
        if (canDialogue == true && inDialogue == false && Input.GetKeyDown("e"))
        {
            inDialogue = true;
            currentNPC.GetComponent<Dialogue>().StartDialogue();
        }
        // The prompt shows the NPC's name only while a dialogue is available but not running;
        // otherwise the text is cleared every frame.
        if(canDialogue == true && inDialogue == false)
        {
            npcPopup.text = "Press 'e' to speak with " + currentNPC.GetComponent<Dialogue>().npcName;
        }
        if(canDialogue == false || inDialogue == true)
        {
            npcPopup.text = "";
        }
    }
}
