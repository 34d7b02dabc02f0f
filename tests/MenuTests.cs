/*
 * Tests of the main menu from a new Game. The title animation starts at once and the buttons start
 * between 20 and 30 waits later. Play first triggers the camera, then loads Overworld between 30
 * and 60 waits later, with Grog holding his fists.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
    [Fact]
    public void TitleGoesFirstAndTheButtonsHalfASecondLater()
    {
        var game = new Game();
        Assert.Equal("Go", Play.Get<Animator>("Title").lastTrigger);
        game.Run("wait 20");
        // Quit stands for all three buttons, which are still untriggered.
        Assert.Null(Play.Get<Animator>("Quit").lastTrigger);
        game.Run("wait 10");
        foreach (var button in new[] { "Play", "Options", "Quit" }) Assert.Equal("Go", Play.Get<Animator>(button).lastTrigger);
    }

    [Fact]
    public void PlayLoadsTheOverworldWithGrogHoldingHisFists()
    {
        var game = new Game();
        game.Run("click Play");
        Assert.Equal("Go", Play.Get<Animator>("Main Camera").lastTrigger);
        game.Run("wait 30");
        Assert.Equal("MainMenu", SceneManager.current);
        game.Run("wait 30");
        Assert.Equal("Overworld", SceneManager.current);
        Assert.Equal("Fists", Play.Grog.currentitem.itemType);
        Assert.DoesNotContain(Debug.lines, l => l.Contains("Exception"));
    }
}
