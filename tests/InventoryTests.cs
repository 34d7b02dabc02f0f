/*
 * Tests of the inventory screen. Items come from real loots through Play.Loot, tab opens the
 * screen, and "drag A B" and "hover A" act on slots found by object name. Slot looks up the named
 * object, then the InventorySlot on it or a child. In GlobalInventory.slotsInOrder, index 0 is
 * Weapon1, index 4 is Bag1 and index 5 is Bag2, as the assertions below show.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InventoryTests
{
    static InventorySlot Slot(string name) => GameObject.Find(name).GetComponentInChildren<InventorySlot>();

    [Fact]
    public void APickedUpWeaponGoesToTheFirstFreeWeaponSlotAndIsEquippedAtOnce()
    {
        var game = Play.Overworld("axis Mouse Y -1 20");
        var global = Play.Get<GlobalInventory>("GlobalInventory");
        var sword = Play.Loot(game);
        Assert.Equal(new Item[] { sword }, global.GlobalItemList);
        // Once picked up, the item's scene object is deactivated; only the slot refers to it.
        Assert.False(sword.gameObject.activeSelf);
        Assert.Same(sword, global.slotsInOrder[0].currentItem);
        Assert.Same(sword, Play.Grog.equippedItems[0]);
        Assert.Equal((sword.inventoryImage, sword.color), (Play.Get<Image>("WeaponIcon1").sprite, Play.Get<Image>("WeaponIcon1").color));

        game.Run("key tab");
        game.Run("drag Weapon1 Bag2");
        game.Run("key tab");
        // An emptied weapon slot falls back to a Fists item rather than null.
        Assert.Equal("Fists", Play.Grog.equippedItems[0].itemType);
        var gun = Play.Loot(game);
        // The second loot takes Weapon1 again because it is now the first free weapon slot, while
        // the sword stays in Bag2.
        Assert.Same(gun, global.slotsInOrder[0].currentItem);
        Assert.Same(gun, Play.Grog.equippedItems[0]);
        Assert.Same(sword, global.slotsInOrder[5].currentItem);
    }

    [Fact]
    public void BootsGoToTheFirstBagSlotAndGiveTheirStatsInTheBootsSlot()
    {
        // Walking 15 counts backward reaches the boots, and they land in Bag1 (index 4).
        var game = Play.Overworld("axis Vertical -1 15");
        var boots = Play.Get<GlobalInventory>("GlobalInventory").GlobalArmorList.Single();
        Assert.Same(boots, Play.Get<GlobalInventory>("GlobalInventory").slotsInOrder[4].currentArmor);
        game.Run("key tab");
        game.Run("drag Bag1 Boots");
        Assert.Same(boots, Play.Grog.equippedArmor[3]);
        // Equipping the boots raises jump height from 3 to 6 and move speed from 15 to 25;
        // unequipping them restores 3 and 15.
        Assert.Equal((6f, 25f), (Play.Grog.jumpHeight, Play.Grog.moveSpeed));
        game.Run("drag Boots Bag3");
        Assert.Same(boots, Slot("Bag3").currentArmor);
        Assert.False(Slot("Boots").hasArmor);
        Assert.Equal((3f, 15f), (Play.Grog.jumpHeight, Play.Grog.moveSpeed));
    }

    [Fact]
    public void EquipSlotsRefuseTheWrongKindAndOtherSlotsSwap()
    {
        var game = Play.Overworld("axis Mouse Y -1 20");
        var (sword, gun) = (Play.Loot(game), Play.Loot(game));
        Play.WalkTo(game, new Vector3(0, 0, -5));
        game.Run("key tab");
        // Each of these three drags puts the wrong kind into an equip slot, so every one is
        // refused and nothing moves.
        game.Run("drag Bag1 Weapon3");
        game.Run("drag Weapon1 Boots");
        game.Run("drag Bag1 Helmet");
        Assert.Equal(("Boots", sword), (Slot("Bag1").currentArmor.armorType, Slot("Weapon1").currentItem));
        Assert.False(Slot("Weapon3").hasArmor || Slot("Boots").hasItem || Slot("Helmet").hasArmor);
        // Two weapon slots do swap, and equippedItems follows the new order.
        game.Run("drag Weapon1 Weapon2");
        Assert.Equal(new Item[] { gun, sword }, Play.Grog.equippedItems.Take(2));

        // an equip slot dragged out refuses the wrong kind back
        game.Run("drag Weapon1 Bag1");
        game.Run("drag Bag1 Boots");
        game.Run("drag Weapon1 Bag2");
        // Bag2 now holds the gun, which the Boots slot refuses, so the boots stay equipped.
        game.Run("drag Boots Bag2");
        Assert.Equal(("Boots", gun), (Slot("Boots").currentArmor.armorType, Slot("Bag2").currentItem));
        // Dragging from an empty Bag3 must not log an exception.
        game.Run("drag Bag3 Helmet");
        Assert.DoesNotContain(Debug.lines, l => l.Contains("Exception"));
    }

    [Fact]
    public void HoveringASwordShowsItsNameAndStatsAndLeavingClearsThem()
    {
        var game = Play.Overworld("axis Mouse Y -1 20");
        var sword = Play.Loot(game);
        game.Run("key tab");
        game.Run("hover Weapon1");
        Assert.Equal(sword.itemName, Play.Get<Text>("HoverTitle").text);
        // Each stat is printed with two decimals on its own line. Attack speed, range and
        // knockback are fixed for the sword; damage and cleave come from the roll.
        Assert.Equal($"{sword.Damage:0.00} Damage\n1.00 Attack Speed\n3.00 Range\n10.00 Knockback\n{sword.cleave:0.00} Cleave\n", Play.Get<Text>("HoverItemStats").text);
        game.Run("hover none");
        Assert.Equal("", Play.Get<Text>("HoverTitle").text + Play.Get<Text>("HoverItemStats").text);
    }
}
