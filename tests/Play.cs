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
        game.Run("wait 60");
        Assert.Equal("Overworld", SceneManager.current);
        foreach (var c in commands) game.Run(c);
        return game;
    }

    public static Player Grog => GameObject.Find("Grog").GetComponent<Player>();
    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
}
