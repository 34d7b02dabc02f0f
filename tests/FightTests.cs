/*
 * Tests of fighting in the Overworld scene. Each test starts a new Game through the Play helpers,
 * spawns slimes with the f key and strikes with mouse buttons, then reads health, animator
 * triggers, played sounds and item stats back from the scene's objects. Near and Approach bring
 * the first slime within a given gap along z before any swing. Armed builds the armed state from
 * three real loots, so a test can use generated weapons with their own stats. The tests share the
 * engine's static state, which is why the assembly setting in Play turns off parallel test runs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FightTests
{
    /// <summary>
    /// Play.All walks the active objects in scene order, so index i is the i-th slime found; asking
    /// for an index past the last one throws.
    /// </summary>
    static Slime Slime(int i = 0) => Play.All<Slime>()[i];

    // Looking down, spawns a slime with f and waits until it is near.
    static Game Near(params string[] setup)
    {
        // The setup commands run before Approach's own f, so Near("key f") ends with two slimes in
        // the scene.
        var game = Play.Overworld("axis Mouse Y -1 20");
        foreach (var c in setup) game.Run(c);
        return Approach(game, 2.3f);
    }

    static Game Approach(Game game, float distance)
    {
        // The gap is only Grog-to-slime along z. If the slime starts behind Grog the gap is
        // negative and the loop ends at once.
        game.Run("key f");
        while (Slime().transform.position.z - Play.Grog.transform.position.z > distance) game.Run("wait 1");
        return game;
    }

    // Loots a sword, a gun and a bow into Weapon1-3.
    static (Game, Item[]) Armed()
    {
        var game = Play.Overworld("axis Mouse Y -1 20");
        // The three Loot calls run left to right, so items[i] is the i-th drop. Other tests rely
        // on items[1] being the gun and items[2] the bow.
        return (game, new[] { Play.Loot(game), Play.Loot(game), Play.Loot(game) });
    }

    [Fact]
    public void FistsHurtTheSlimeUntilItDiesAndDropsOneGeneratedItem()
    {
        var game = Near();
        var slime = Slime();
        var model = slime.model.GetComponent<MeshRenderer>();
        game.Run("mouse 0 10");
        float z = slime.transform.position.z;
        // The slime starts at 10 health, and a fist's left hit takes 5.
        Assert.Equal(5, slime.currentHealth);
        Assert.Equal("SlimeDamaged", model.material.name);
        Assert.Equal(new[] { "SlimeHit" }, slime.GetComponent<AudioSource>().played.Select(c => c.name));
        Assert.Equal(1, slime.p.plays);
        Assert.Equal("Punch1", Play.Get<Animator>("Hands").lastTrigger);
        // After the wait the flash material is gone and the slime has been pushed further along
        // +z.
        game.Run("wait 20");
        Assert.Equal("Slime", model.material.name);
        Assert.True(slime.transform.position.z > z);

        // The bound of ten swings keeps a slime that never dies from hanging the test.
        for (int i = 0; i < 10 && slime.currentHealth > 0; i++) game.Run("mouse 0 25");
        Assert.Equal("Dying", slime.model.GetComponent<Animator>().lastTrigger);
        Assert.False(slime.GetComponent<SlimeMovement>().enabled);
        var drop = Play.All<Item>().Single();
        game.Run("wait 20");
        Assert.Equal("SlimeDies", slime.GetComponent<AudioSource>().played.Last().name);
        game.Run("wait 20");
        Assert.True(slime == null);
        // The drop outlives the slime: after the slime is gone, the same Item is still the only
        // one in the scene.
        Assert.Same(drop, Play.All<Item>().Single());

        // generateItem: modifier title + prefix + type, base stats times the modifier, then updateStats
        var gen = Play.Grog.TestSpawner.GetComponent<TestSpawn>().slime.GetComponent<generateItem>();
        // Single throws unless exactly one modifier's title plus "Slimy " plus the type gives the
        // drop's name.
        var mod = gen.modifiers.Single(m => drop.itemName == m.title + "Slimy " + drop.itemType);
        Assert.Equal(gen.baseDamage * mod.damageAMP, drop.Damage, 3);
        Assert.Equal(gen.baseDamage * mod.damageAMP * 1.3f, drop.DamageR, 3);
        Assert.Equal(gen.baseCleave * mod.cleaveAMP, drop.cleave, 3);
        // The speed stat is turned into a time between attacks. For example, with baseSpeed 1 and
        // speedAMP 1.5 the drop's attackTime is 0.6 / 1.5 = 0.4.
        Assert.Equal(0.6f / (gen.baseSpeed * mod.speedAMP), drop.attackTime, 3);
        Assert.Equal(gen.spawnColor, drop.color);
    }

    [Fact]
    public void ASlimeComesToGrogAndHitsHimUntilHeIsSlain()
    {
        var game = Play.Overworld();
        // Health is set before the slime spawns. By the first check two hits' worth of 10 has
        // landed and Grog has been knocked behind z = -1, yet he is not slain.
        Play.Grog.currentHealth = 20;
        game.Run("key f");
        game.Run("wait 130");
        Assert.Equal(10, Play.Grog.currentHealth);
        Assert.True(Play.Grog.transform.position.z < -1);
        Assert.DoesNotContain("Grog has been slain.", Debug.lines);
        game.Run("wait 100");
        Assert.Contains("Grog has been slain.", Debug.lines);
        game.Run("wait 150");
        // The death screen fades in, so its alpha is only checked after a long wait.
        Assert.True(Play.Get<UnityEngine.UI.RawImage>("RawImageDead").color.a > 0.95f);
    }

    [Fact]
    public void WithoutCleaveOnlyTheFirstSlimeIsHitAndWithCleaveEach()
    {
        var game = Near("key f");
        game.Run("mouse 0 10");
        // Fists have no cleave: of two slimes, one drops to 5 and the other stays at 10.
        Assert.Equal(new[] { 5f, 10f }, Play.All<Slime>().Select(s => s.currentHealth).OrderBy(h => h));

        game = Play.Overworld("axis Mouse Y -1 20");
        var sword = Play.Loot(game);
        game.Run("axis Mouse ScrollWheel -1 1");
        // Scrolling away and back must leave the sword selected before the swing.
        game.Run("axis Mouse ScrollWheel 1 1");
        Assert.Same(sword, Play.Grog.currentitem);
        game.Run("key f");
        // The f just above and Approach's own f make two slimes. The sword's cleave hits both for
        // its full Damage.
        Approach(game, 2.6f).Run("mouse 0 16");
        Assert.Equal("Sword1", Play.Get<Animator>("Hands").lastTrigger);
        Assert.All(Play.All<Slime>(), s => Assert.Equal(10 - sword.Damage, s.currentHealth, 3));
    }

    [Fact]
    public void TheScrollWheelCyclesTheEquippedItemsAndWrapsBothWays()
    {
        var (game, items) = Armed();
        var (grog, hands, bar) = (Play.Grog, Play.Get<Animator>("Hands"), Play.Get<WeaponSelectUI>("WeaponBar"));
        game.Run("axis Mouse ScrollWheel 1 1");
        Assert.Same(items[1], grog.currentitem);
        Assert.Equal(items[1].color, grog.baseItems[2].GetComponent<Renderer>().material.color);
        Assert.Equal((true, items[1].attackSpeed), (hands.bools["Gun1Hold"], hands.speed));
        // The bar has four selection markers, with only the second one shown.
        Assert.Equal(new[] { false, true, false, false }, bar.currentSelection.Select(g => g.activeSelf));
        Assert.Equal("Scrolled", bar.ani.lastTrigger);
        game.Run("axis Mouse ScrollWheel 1 1");
        Assert.Same(items[2], grog.currentitem);
        Assert.Equal((false, true, false), (grog.baseItems[2].activeSelf, grog.baseItems[3].activeSelf, hands.bools["Gun1Hold"]));
        // Two wheel steps from the third item pass index 3 and wrap to 0. One step back from 0
        // wraps to index 3, which holds Fists.
        game.Run("axis Mouse ScrollWheel 1 2");
        Assert.Same(items[0], grog.currentitem);
        Assert.Equal(0, grog.currentItemNumber);
        game.Run("axis Mouse ScrollWheel -1 1");
        Assert.Equal(3, grog.currentItemNumber);
        Assert.Equal("Fists", grog.currentitem.itemType);
        // The bar's timeout falls between these two waits: still "Scrolled" after 245, "timedOut"
        // 10 later.
        game.Run("wait 245");
        Assert.Equal("Scrolled", bar.ani.lastTrigger);
        game.Run("wait 10");
        Assert.Equal("timedOut", bar.ani.lastTrigger);
    }

    [Fact]
    public void AnArrowHurtsTheSlimeItReachesOrSticksInTheGroundFor5Seconds()
    {
        var (game, items) = Armed();
        // Two wheel steps from the sword select the bow in items[2]. The upward mouse move then
        // turns the look from down toward level for a flat shot.
        game.Run("axis Mouse ScrollWheel 1 2");
        game.Run("axis Mouse Y 1 17");
        game.Run("key f");
        game.Run("mouse 0 50");
        var arrow = GameObject.Find("Arrow(Clone)");
        // A fired arrow is detached from Grog and flies on its own at over 15 units per second
        // along z.
        Assert.Null(arrow.transform.parent);
        Assert.True(arrow.GetComponent<Rigidbody>().velocity.z > 15);
        game.Run("wait 30");
        Assert.True(arrow == null);
        Assert.Equal(10 - items[2].Damage, Slime().currentHealth, 3);

        // Aimed downward, the second arrow hits the ground and stops there instead of reaching a
        // slime.
        game.Run("axis Mouse Y -1 12");
        game.Run("mouse 0 50");
        arrow = GameObject.Find("Arrow(Clone)");
        game.Run("wait 20");
        Assert.True(arrow.GetComponent<Rigidbody>().isKinematic);
        Assert.InRange(arrow.transform.position.y, -0.5f, 0.05f);
        game.Run("wait 240");
        Assert.True(arrow == null);

        // held past its hitTime, a shot is only fully charged
        game.Run("mouse 0 150");
        // A hold far past the bow's charge time gives exactly the item's knockback, so the charge
        // is capped.
        Assert.Equal(items[2].knockback, GameObject.Find("Arrow(Clone)").GetComponent<Arrow>().knockBack, 3);
    }

    [Fact]
    public void RightClickUsesTheRStatsAndNoAttackBeforeAttackTime()
    {
        var game = Near();
        game.Run("mouse 1 5");
        game.Run("mouse 0 5");
        game.Run("wait 20");
        // The left click comes before the right swing's attackTime has passed, so only the right
        // hit lands: 10 - 6.5, where 6.5 = 5 × 1.3, the same right-hand ratio generateItem gives
        // drops.
        Assert.Equal(10 - 6.5f, Slime().currentHealth, 3);
        Assert.Equal("Punch1R", Play.Get<Animator>("Hands").lastTrigger);
    }

    [Fact]
    public void TheGunsRightClickHitsOncePerMultiHitR()
    {
        var (game, items) = Armed();
        game.Run("axis Mouse ScrollWheel 1 1");
        Approach(game, 2.3f).Run("mouse 1 25");
        Assert.Equal("Gun1R", Play.Get<Animator>("Hands").lastTrigger);
        // One right-click swing of the gun lands three hits of DamageR each.
        Assert.Equal(10 - 3 * items[1].DamageR, Slime().currentHealth, 3);
    }

    [Fact]
    public void TheCKeyAddsASwordToTheInventoryList()
    {
        var game = Play.Overworld("key c");
        // Single also checks that one press adds exactly one item.
        Assert.IsType<Sword1>(Play.Get<GlobalInventory>("GlobalInventory").GlobalItemList.Single());
    }
}
