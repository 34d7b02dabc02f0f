using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
    [Fact]
    public void PlayLoadsTheOverworldWithGrogHoldingHisFists()
    {
        var game = new Game();
        game.Run("wait 10");
        Assert.Equal("MainMenu", SceneManager.current);
        game.Run("click Play");
        Assert.Equal("Go", Play.Get<Animator>("Main Camera").lastTrigger);
        game.Run("wait 60");
        Assert.Equal("Overworld", SceneManager.current);
        Assert.Equal("Fists", Play.Grog.currentitem.itemType);
        Assert.DoesNotContain(Debug.lines, l => l.Contains("Exception"));
    }
}
