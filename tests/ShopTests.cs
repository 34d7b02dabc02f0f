/*
 * Tests of the shop. Visit loots a sword, walks 27 counts left to the Shopkeeper, then Again
 * presses e, waits and clicks Yes. Shop.shopslots hold the stock, Shop.invSlots mirror Grog's 30
 * slots, and Slots are the GlobalInventory's own. Slot names such as "Shop1" and "Mine2" count
 * from 1, while the arrays count from 0.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    static ShopInventoryLoader Shop => Play.Get<ShopInventoryLoader>("ShopMenu");
    static InventorySlot[] Slots => Play.Get<GlobalInventory>("GlobalInventory").slotsInOrder;

    // Grog loots a sword, then says yes to the Shopkeeper.
    static (Game, Item) Visit()
    {
        var game = Play.Overworld("axis Mouse Y -1 20");
        var sword = Play.Loot(game);
        game.Run("axis Horizontal -1 27");
        Again(game);
        return (game, sword);
    }

    static void Again(Game game)
    {
        foreach (var c in new[] { "key e", "wait 30", "click Yes" }) game.Run(c);
    }

    [Fact]
    public void YesOpensTheShopWithItsStockAndGrogsThirtySlots()
    {
        var (game, sword) = Visit();
        var stock = Shop.shopslots.Where(s => s.hasItem).Select(s => s.currentItem).ToArray();
        var keeper = GameObject.Find("Shopkeeper").GetComponent<Shopkeeper>();
        Assert.InRange(stock.Length, 2, 4);
        // Every stock item takes the keeper's color, and its name is its first word, then "Fine",
        // then its type.
        Assert.All(stock, i => Assert.Equal((keeper.color, i.itemName), (i.color, i.itemName.Split(' ')[0] + " Fine " + i.itemType)));
        Assert.Same(sword, Shop.invSlots[0].currentItem);
        Assert.Equal(1, Shop.invSlots.Count(s => s.hasItem || s.hasArmor));
        game.Run("hover Shop1");
        Assert.Equal(stock[0].itemName, Play.Get<Text>("ItemTitle").text);
    }

    [Fact]
    public void BuyingSellingAndSwappingThenDoneLeaveEachItemWhereItWasPut()
    {
        var (game, sword) = Visit();
        var (first, second) = (Shop.shopslots[0].currentItem, Shop.shopslots[1].currentItem);
        // Shop1 to Mine2 buys the first item into invSlots[1]. Mine1 to Shop10 sells the sword
        // into shopslots[9]. Shop2 to Mine2 swaps: the second item comes in and the first goes
        // back to shopslots[1].
        foreach (var c in new[] { "drag Shop1 Mine2", "drag Mine1 Shop10", "drag Shop2 Mine2" }) game.Run(c);
        Assert.Equal((second, first, sword), (Shop.invSlots[1].currentItem, Shop.shopslots[1].currentItem, Shop.shopslots[9].currentItem));
        game.Run("click Done");
        Assert.Null(GameObject.Find("ShopMenu"));
        // After Done, the sold sword and the returned first item no longer exist, but the bought
        // second item does.
        Assert.True(sword == null && first == null && second != null);
        // Slots[0] holds a Fists item yet reports no item, so Single counts only the bought one.
        Assert.Equal(("Fists", second), (Slots[0].currentItem.itemType, Slots[1].currentItem));
        Assert.Single(Slots, s => s.hasItem);
        game.Run("wait 30");
        Assert.Equal("Thanks, come again!", Play.Get<Text>("DialogueText").text);
        // The bought item in slot index 1 becomes the second equipped weapon.
        Assert.Same(second, Play.Grog.equippedItems[1]);
    }

    [Fact]
    public void TabLeavesAndEndsTheDialogueAndNoItemIsEverInTwoSlots()
    {
        var (game, sword) = Visit();
        var bought = Shop.shopslots[0].currentItem;
        game.Run("drag Shop1 Mine5");
        // Tab during the shop closes the shop, the dialogue and its options all together.
        game.Run("key tab");
        Assert.False(Play.Grog.inDialogue);
        Assert.Null(GameObject.Find("DialogueBox"));
        Assert.Null(GameObject.Find("OptionsBox"));
        game.Run("drag Weapon1 Bag3");
        game.Run("key tab");
        Again(game);
        // Reopening the shop mirrors the bag slots in order: the bought item from Mine5 (index 4),
        // then the sword moved to Bag3 (index 6).
        Assert.Equal(new[] { bought, sword }, Shop.invSlots.Where(s => s.hasItem).Select(s => s.currentItem));
        game.Run("click Done");
        Assert.Equal(new[] { bought, sword }, Slots.Where(s => s.hasItem).Select(s => s.currentItem));
        // Done leaves each item once, at 4 and 6 in the thirty slots.
        Assert.Equal(new[] { 4, 6 }, Enumerable.Range(0, 30).Where(i => Slots[i].hasItem));
    }
}
