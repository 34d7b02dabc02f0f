using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the game as example/ joins it, on the same commands.
static class Play
{
    public static Game Overworld(params string[] commands)
    {
        var game = new Game();
        game.Run("click Play");
        // 60 frames covers the menu-to-Overworld load measured in MenuTests.
        game.Run("wait 60");
        Assert.Equal("Overworld", SceneManager.current);
        foreach (var c in commands) game.Run(c);
        return game;
    }

    public static Player Grog => GameObject.Find("Grog").GetComponent<Player>();
    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    public static T[] All<T>() => SceneManager.Objects(true).SelectMany(g => g.GetComponents<T>()).ToArray();

    // Spawns a slime with f, hits it with left clicks until it is gone, then walks onto its drop.
    public static Item Loot(Game game)
    {
        game.Run("key f");
        // Capped at 40 rounds. Each click is followed by 25 frames.
        for (int i = 0; i < 40 && GameObject.Find("Slime(Clone)") != null; i++)
        {
            game.Run("mouse 0");
            game.Run("wait 25");
        }
        // Assumes the drop is the only item in the scene.
        var drop = All<Item>().Single();
        WalkTo(game, drop.transform.position);
        return drop;
    }

    // Walks along z until Grog stands on the point.
    public static void WalkTo(Game game, Vector3 point)
    {
        float dz = point.z - Grog.transform.position.z;
        // 0.3 units per frame, rounded up. For dz = −5 that is 17 frames back, overshooting to
        // 5.1.
        game.Run($"axis Vertical {Math.Sign(dz)} {(int)Math.Ceiling(Math.Abs(dz) / 0.3f)}");
    }
}
