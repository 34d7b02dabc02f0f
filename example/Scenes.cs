/*
 * Builds the MainMenu and Overworld scenes in code. Each builder creates objects, adds the
 * scripts' components and wires their fields by plain assignment. Small helpers make objects, UI
 * nodes, labels, box colliders and plain assets, and local functions inside Overworld repeat
 * groups such as slots, weapons and NPCs. The builders run while the scene is loading, so Awake
 * and OnEnable fire only after the builder returns, with every field already set. Clickable labels
 * go into buttons for the click command, and animator events are registered so that a trigger
 * later calls named methods.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The two scenes, built in code from the scripts of src/ as a Unity scene would hold them.
// Art is a blank placeholder: empty sprites, clips and plain coloured materials.
public partial class Game
{
    /// <summary>
    /// These are used as masks by shifting: EnemyLayer 8 gives 1 &lt;&lt; 8 = 256 for the player's
    /// lm.
    /// </summary>
    const int GroundLayer = 6, PlayerLayer = 7, EnemyLayer = 8;

    /// <summary>
    /// The position is set after parenting, so x, y and z are local: the eye camera sits 1.6 above
    /// Grog.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    static GameObject Ui(string name, GameObject parent)
    {
        var g = new GameObject(name, typeof(RectTransform));
        if (parent != null) g.transform.parent = parent.transform;
        return g;
    }

    /// <summary>
    /// Screen skips empty texts, so a label made without text shows only once a script writes to
    /// it.
    /// </summary>
    static Text Label(string name, GameObject parent, string text = "")
    {
        var t = Ui(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static void Box(GameObject g, Vector3 center, Vector3 size, bool trigger)
    {
        var box = g.AddComponent<BoxCollider>();
        (box.center, box.size, box.isTrigger) = (center, size, trigger);
    }

    static Material Paint(string name, Color color) => new Material { name = name, color = color };
    static AudioClip Clip(string name) => new AudioClip { name = name };

    void MainMenu()
    {
        var camera = Obj("Main Camera");
        camera.AddComponent<Camera>();
        var cameraAnimator = camera.AddComponent<Animator>();
        // Once "Go" is triggered, SceneSwitcharoo is sent one second later (50 frames at 0.02
        // each) to every script on the camera.
        cameraAnimator.AddEvent("Go", 1f, "SceneSwitcharoo");
        camera.AddComponent<MainMenuSceneSwap>();

        var canvas = Ui("Canvas", null);
        var sequence = canvas.AddComponent<TitleSequence>();
        var title = Label("Title", canvas, "Grog");
        sequence.title = title.gameObject.AddComponent<Animator>();
        var play = Label("Play", canvas, "Play").gameObject;
        sequence.butt1 = play.AddComponent<Animator>();
        sequence.butt2 = Label("Options", canvas, "Options").gameObject.AddComponent<Animator>();
        sequence.butt3 = Label("Quit", canvas, "Quit").gameObject.AddComponent<Animator>();
        var button = play.AddComponent<PlayButton>();
        button.Camera = cameraAnimator;
        // The click command reaches this button through this entry; the camera animator is set
        // just above it.
        buttons["Play"] = button.OnClick;
    }

    void Overworld()
    {
        var ground = Obj("Ground");
        ground.layer = GroundLayer;
        // A box 1 high centred at -0.5, so its top lies at y 0, spanning 100 by 100.
        Box(ground, new Vector3(0, -0.5f, 0), new Vector3(100, 1, 100), false);

        var modifierHolder = Obj("Modifiers");
        // Each modifier is its own component on the single Modifiers object.
        Modifier Mod(string title, float damage, float speed, float range, float knockBack, float cleave)
        {
            var m = modifierHolder.AddComponent<Modifier>();
            (m.title, m.damageAMP, m.speedAMP, m.rangeAMP, m.knockBackAMP, m.cleaveAMP) = (title, damage, speed, range, knockBack, cleave);
            return m;
        }
        // The same three modifiers go both to the slime's drop generator and to the shop's
        // generator.
        var modifiers = new[] { Mod("Rusty ", 0.8f, 0.9f, 1, 0.8f, 1), Mod("Sharp ", 1.3f, 1, 1, 1, 1.2f), Mod("Swift ", 1, 1.5f, 1.1f, 1, 1) };

        // HUD: NPC popup, weapon bar, death overlay, dialogue and options boxes
        var hud = Ui("HUD", null);
        var popup = Label("NpcPopup", hud);
        var bar = Ui("WeaponBar", hud);
        var select = bar.AddComponent<WeaponSelectUI>();
        select.ani = bar.AddComponent<Animator>();
        var images = new Image[4];
        for (int i = 0; i < 4; i++)
        {
            // Of the four selection markers only the first starts active; the four icons go to
            // EquipSlots.images later.
            select.currentSelection[i] = Ui("Selection" + (i + 1), bar);
            select.currentSelection[i].SetActive(i == 0);
            images[i] = Ui("WeaponIcon" + (i + 1), bar).AddComponent<Image>();
        }
        var dead = Ui("RawImageDead", hud);
        var deadImage = dead.AddComponent<RawImage>();
        // Starts dark red with alpha 0, so nothing shows at first.
        deadImage.color = new Color(0.4f, 0, 0, 0);
        dead.AddComponent<DeathFunny>().rawImage = deadImage;
        var dialogueBox = Ui("DialogueBox", hud);
        var npcName = Label("NpcName", dialogueBox);
        var lineText = Label("DialogueText", dialogueBox);
        // The dialogue box and the options box both start inactive; every Dialogue below is given
        // both of them.
        dialogueBox.SetActive(false);
        var optionsBox = Ui("OptionsBox", hud);
        var options = optionsBox.AddComponent<DialogueOptions>();
        options.button1txt = Label("Yes", optionsBox);
        options.button2txt = Label("No", optionsBox);
        buttons["Yes"] = options.optionYes;
        buttons["No"] = options.optionNo;
        optionsBox.SetActive(false);

        // Grog, facing +z on the ground
        var grog = Obj("Grog");
        (grog.tag, grog.layer) = ("Player", PlayerLayer);
        var controller = grog.AddComponent<CharacterController>();
        controller.center = new Vector3(0, 1, 0);
        var player = grog.AddComponent<Player>();
        (player.moveSpeed, player.jumpHeight, player.MaxHealth, player.currentHealth) = (15, 3, 100, 100);
        (player.UISelector, player.lm, player.npcPopup) = (bar, 1 << EnemyLayer, popup);
        var movement = grog.AddComponent<PlayerMovement>();
        (movement.controller, movement.player, movement.groundMask) = (controller, player, 1 << GroundLayer);
        // At Grog's own origin, which stands on the ground's top at y 0.
        movement.groundCheck = Obj("GroundCheck", grog).transform;
        grog.AddComponent<ArmorStatUpdate>().player = player;
        var eye = Obj("Camera", grog, 0, 1.6f, 0);
        eye.AddComponent<Camera>();
        eye.AddComponent<MouseLook>().playerBody = grog.transform;
        var hitBox = Obj("HitBox", grog);
        hitBox.layer = PlayerLayer;
        // A 1.6 by 2 by 1.6 trigger reaching from y 0 to 2, on the player layer.
        Box(hitBox, new Vector3(0, 1, 0), new Vector3(1.6f, 2, 1.6f), true);
        hitBox.AddComponent<DetectHit>();
        var hands = Obj("Hands", eye);
        hands.AddComponent<Animator>();
        GameObject Model(string name, bool active)
        {
            var m = Obj(name, hands, 0.3f, -0.3f, 0.5f);
            m.AddComponent<MeshRenderer>().material = Paint(name, Color.white);
            m.SetActive(active);
            return m;
        }
        // The order is fists, sword, gun, bow, with only the fists model active; index 3 below is
        // therefore the bow.
        player.baseItems = new[] { Model("FistsModel", true), Model("SwordModel", false), Model("GunModel", false), Model("BowModel", false) };
        var spawnPoint = Obj("ProjectileSpawnPoint", player.baseItems[3], 0, 0, 0.7f);

        // the inventory, its bare Fists ("Empty") and the equip slots
        var inventory = Obj("GlobalInventory");
        var global = inventory.AddComponent<GlobalInventory>();
        // The inactive Empty object holds the Fists item that every inventory slot gets as Empty
        // and that fills all four equipped entries.
        var empty = Obj("Empty", inventory);
        empty.SetActive(false);
        var fists = empty.AddComponent<Fists>();
        (fists.itemType, fists.itemName, fists.color, fists.attackSpeed, fists.Damage, fists.attackRange, fists.knockback) = ("Fists", "Fists", Color.white, 1, 5, 3, 10);
        (fists.attackTime, fists.hitTime, fists.attackTimeR, fists.hitTimeR) = (0.5f, 0.3f, 0.8f, 0.4f);
        // All four entries are the same Fists component.
        player.equippedItems = new Item[] { fists, fists, fists, fists };
        var equip = Obj("EquipSlots");
        var equipSlots = equip.AddComponent<EquipSlots>();
        (equipSlots.Player, equipSlots.images, global.equipSlots) = (grog, images, equip);

        var menu = Ui("InventoryMenu", null);
        var background = Ui("InventoryBackGround", menu);
        Label("HoverTitle", menu);
        Label("HoverItemStats", menu);
        // The slot object gets Slot and its Item child gets InventorySlot; equipSlot is true only
        // when an equip type is given.
        InventorySlot Slot(string name, string equipType)
        {
            var slot = Ui(name, background);
            slot.AddComponent<Slot>();
            var s = Item(slot).AddComponent<InventorySlot>();
            (s.Empty, s.equipSlot, s.equipType) = (fists, equipType != null, equipType);
            return s;
        }
        // Weapon1 to Weapon4 come first, then Bag1 to Bag26, 30 slots in all, kept in this order
        // in slotsInOrder.
        var slots = Enumerable.Range(1, 4).Select(i => Slot("Weapon" + i, "Weapon")).Concat(Enumerable.Range(1, 26).Select(i => Slot("Bag" + i, null))).ToArray();
        global.slotsInOrder = slots;
        equipSlots.weaponSlots = slots.Take(4).Select(s => s.transform.parent.gameObject).ToArray();
        // The four armor slots are made after the rest and stay out of slotsInOrder; each one's
        // equip type is its own name.
        equipSlots.armorSlots = new[] { "Helmet", "Chest", "Pants", "Boots" }.Select(n => Slot(n, n).transform.parent.gameObject).ToArray();
        menu.SetActive(false);
        player.Menu = menu;

        // weapon prefabs, their arrow, and the slime that drops them
        GameObject Weapon<T>(string type, float attackTime, float hitTime, float attackTimeR, float hitTimeR, int multiHitR) where T : Item, new()
        {
            var g = Obj(type);
            var item = g.AddComponent<T>();
            (item.itemType, item.attackTime, item.hitTime, item.attackTimeR, item.hitTimeR) = (type, attackTime, hitTime, attackTimeR, hitTimeR);
            (item.multiHitR, item.multiHitSpacingR, item.inventoryImage, item.texture) = (multiHitR, 0.1f, new Sprite { name = type + "Icon" }, Paint(type, Color.white));
            g.AddComponent<MeshRenderer>().material = Paint(type, Color.white);
            Box(g, new Vector3(0, 0.5f, 0), Vector3.one, true);
            g.AddComponent<ItemCollide>();
            return g.AsPrefab();
        }
        // The arguments run attackTime, hitTime, attackTimeR, hitTimeR, multiHitR; only the gun
        // gets a multiHitR of 2.
        var weapons = new[] { Weapon<Sword1>("Sword", 0.6f, 0.3f, 1, 0.5f, 0), Weapon<Gun1>("Gun", 0.4f, 0.35f, 1, 0.8f, 2), Weapon<Bow1>("Bow", 0.5f, 1, 0.5f, 1, 0) };
        var arrow = Obj("Arrow");
        // Disabled, so the engine skips this component's Start and Update until something enables
        // it.
        arrow.AddComponent<Arrow>().enabled = false;
        arrow.AddComponent<Rigidbody>().mass = 0.01f;
        Box(arrow, Vector3.zero, new Vector3(0.1f, 0.1f, 0.6f), false);
        arrow.AddComponent<MeshRenderer>().material = Paint("Arrow", Color.white);
        (weapons[2].GetComponent<Item>().CurrentProjectile, weapons[2].GetComponent<Item>().ProjectileSpawnPoint) = (arrow.AsPrefab(), spawnPoint);

        // The Enemy tag and layer match the player's lm set above.
        var slime = Obj("Slime");
        (slime.tag, slime.layer) = ("Enemy", EnemyLayer);
        var slimeBody = slime.AddComponent<CharacterController>();
        (slimeBody.height, slimeBody.center) = (1, new Vector3(0, 0.5f, 0));
        var slimeSound = slime.AddComponent<AudioSource>();
        var particles = Obj("Particles", slime).AddComponent<ParticleSystem>();
        var model = Obj("Model", slime);
        var green = Paint("Slime", new Color(0.3f, 0.8f, 0.3f));
        model.AddComponent<MeshRenderer>().material = green;
        // Both health values are 10, and defaut is the same green material the model already
        // wears.
        var enemy = slime.AddComponent<Slime>();
        (enemy.attackDamage, enemy.moveSpeed, enemy.agroRange, enemy.MaxHealth, enemy.currentHealth, enemy.knockback) = (10, 3, 10, 10, 10, 10);
        (enemy.p, enemy.hit, enemy.model, enemy.damaged, enemy.defaut) = (particles, Clip("SlimeHit"), model, Paint("SlimeDamaged", new Color(1, 0.3f, 0.3f)), green);
        var slimeMovement = slime.AddComponent<SlimeMovement>();
        (slimeMovement.controller, slimeMovement.playerMask, slimeMovement.groundMask) = (slimeBody, 1 << PlayerLayer, 1 << GroundLayer);
        slimeMovement.groundCheck = Obj("GroundCheck", slime).transform;
        slime.AddComponent<ItemDrop>();
        var drop = slime.AddComponent<generateItem>();
        (drop.prefabs, drop.modifiers, drop.prefix, drop.dropRate, drop.spawnColor) = (weapons, modifiers, "Slimy", 1, green.color);
        (drop.baseDamage, drop.baseSpeed, drop.baseRange, drop.baseKnockback, drop.baseCleave) = (5, 1, 3, 10, 0.5f);
        var dying = model.AddComponent<Animator>();
        // On the Dying trigger, onDeath is sent after 0.3 seconds (15 frames) and destroyTheSlime
        // after 0.6 (30 frames), both to the scripts on Model.
        dying.AddEvent("Dying", 0.3f, "onDeath");
        dying.AddEvent("Dying", 0.6f, "destroyTheSlime");
        var slimeAnimation = model.AddComponent<SlimeAnimationScript>();
        (slimeAnimation.soundEffect, slimeAnimation.jump, slimeAnimation.dies, slimeAnimation.parentObject, slimeAnimation.p) = (slimeSound, Clip("SlimeJump"), Clip("SlimeDies"), slime, particles);
        // The scene's slime itself is made a prefab; TestSpawn receives this object below.
        slime.AsPrefab();

        // Placed 8 ahead of Grog, who faces +z.
        var spawner = Obj("TestSpawner", null, 0, 0, 8);
        var test = spawner.AddComponent<TestSpawn>();
        (test.slime, test.sword, test.globalinv, player.TestSpawner) = (slime, weapons[0], inventory, spawner);

        // Placed 5 behind Grog.
        var boots = Obj("LeatherBoots", null, 0, 0, -5);
        var boot = boots.AddComponent<Boot>();
        (boot.armorType, boot.jumpHeight, boot.moveSpeed, boot.defense) = ("Boots", 6, 25, 2);
        (boot.color, boot.inventoryImage) = (new Color(0.6f, 0.4f, 0.2f), new Sprite { name = "BootsIcon" });
        Box(boots, new Vector3(0, 0.5f, 0), Vector3.one, true);
        boots.AddComponent<ArmorCollide>();
        boots.AddComponent<MeshRenderer>().material = Paint("Boots", boot.color);

        // the shop: its stock is made by its own generateItem; Shop1-30 and Mine1-30, Grog's 30 slots
        var shop = Ui("ShopMenu", null);
        // The shop's own generateItem is added here; loader.slots are Grog's 30 slots, matching
        // the 30 Mine slots made below.
        var loader = shop.AddComponent<ShopInventoryLoader>();
        (loader.gen, loader.GenItems, loader.slots) = (shop.AddComponent<generateItem>(), new List<GameObject>(), slots);
        (loader.gen.dropRate, loader.gen.modifiers, options.Shopmenu) = (1, modifiers, shop);
        Label("ItemTitle", shop);
        Label("ItemStats", shop);
        Label("Done", shop, "Done");
        // Clicking Done calls UnTransfer.
        buttons["Done"] = loader.UnTransfer;
        ShopInventorySlot Trade(string name)
        {
            // Each trade slot mirrors an inventory slot: ShopSlot sits on the slot and
            // ShopInventorySlot on its Item child.
            var slot = Ui(name, shop);
            slot.AddComponent<ShopSlot>();
            return Item(slot).AddComponent<ShopInventorySlot>();
        }
        loader.shopslots = Enumerable.Range(1, 30).Select(i => Trade("Shop" + i)).ToArray();
        loader.invSlots = Enumerable.Range(1, 30).Select(i => Trade("Mine" + i)).ToArray();
        shop.SetActive(false);

        Dialogue Npc(string name, float x, string[] lines, bool[] optionLines, string yes, string no)
        {
            // The NPC stands at x with a 4 by 2 by 4 trigger box.
            var npc = Obj(name, null, x, 0, 0);
            Box(npc, new Vector3(0, 1, 0), new Vector3(4, 2, 4), true);
            npc.AddComponent<NpcStartChat>();
            // Every NPC shares the one dialogue box, the name and text labels and the options box,
            // and gets one clip per line, named like VillagerLine1.
            var d = npc.AddComponent<Dialogue>();
            (d.parent, d.npcName, d.lines, d.options, d.yesOption, d.noOption) = (npc.transform, name, lines, optionLines, yes, no);
            (d.audios, d.audioLines, d.textSpeed) = (npc.AddComponent<AudioSource>(), lines.Select((l, i) => Clip(name + "Line" + (i + 1))).ToArray(), 0.02f);
            (d.textcomponent, d.namecomponent, d.dialogueBox, d.OptionsBox) = (lineText, npcName, dialogueBox, optionsBox);
            return d;
        }
        // One options flag per line; here only the second is true.
        Npc("Villager", 10, new[] { "Hello, Grog.", "Is it not a fine day?", "Mind the slimes!" }, new[] { false, true, false }, "It is!", "Not really.");
        var keeper = Npc("Shopkeeper", -10, new[] { "Want to see my wares?", "Maybe next time.", "Thanks, come again!" }, new[] { true, false, false }, "Show me.", "No thanks.");
        keeper.shop = true;
        var stock = keeper.gameObject.AddComponent<Shopkeeper>();
        (stock.numOfItems, stock.numOfItemsFlux, stock.weaponTypes, stock.prefix, stock.color) = (3, 1, weapons, "Fine", new Color(0.8f, 0.7f, 0.2f));
        (stock.damage, stock.speed, stock.range, stock.knockBack, stock.cleave) = (8, 1.2f, 3, 8, 0.6f);

        // Called last, after every field in the scene is set and before any Awake, since the scene
        // is still loading.
        fists.updateStats();
    }

    // A slot's item: what is dragged, shown and hovered.
    static GameObject Item(GameObject slot)
    {
        // The item node holds a CanvasGroup, an Image and a CanvasRenderer.
        var item = Ui("Item", slot);
        item.AddComponent<CanvasGroup>();
        item.AddComponent<Image>();
        item.AddComponent<CanvasRenderer>();
        return item;
    }
}
