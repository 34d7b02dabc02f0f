/*
 * Tests of talking with the Villager. 27 counts right bring Grog to x = 8.1, close enough for the
 * prompt. Line is the dialogue box's current text, and lines appear a few letters at a time. A
 * click finishes a line that is still typing and moves on from a finished one.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TalkTests
{
    static string Line => Play.Get<Text>("DialogueText").text;

    [Fact]
    public void TheVillagerTurnsToGrogAndTypesEachLineUntilTheLastClosesTheBox()
    {
        var game = Play.Overworld("key e");
        // Pressing e far from any NPC opens no dialogue.
        Assert.Null(GameObject.Find("DialogueBox"));
        game.Run("axis Horizontal 1 27");
        Assert.Equal("Press 'e' to speak with Villager", Play.Get<Text>("NpcPopup").text);
        game.Run("key e");
        game.Run("wait 3");
        Assert.Equal(("Villager", "Hell", ""), (Play.Get<Text>("NpcName").text, Line, Play.Get<Text>("NpcPopup").text));
        Assert.Equal(-1, GameObject.Find("Villager").transform.forward.x, 3);
        Assert.Equal("VillagerLine1", Play.Get<AudioSource>("Villager").played[^1].name);
        // During the dialogue Grog does not move: x stays at 8.1.
        game.Run("axis Horizontal 1 3");
        Assert.Equal(8.1f, Play.Grog.transform.position.x, 3);
        game.Run("mouse 0");
        Assert.Equal("Hello, Grog.", Line);
        game.Run("mouse 0");
        game.Run("wait 30");
        Assert.Equal(("Is it not a fine day?", "It is!", "Not really."), (Line, Play.Get<Text>("Yes").text, Play.Get<Text>("No").text));
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        // While the options are shown, a click does not advance the line.
        game.Run("mouse 0");
        Assert.Equal("Is it not a fine day?", Line);
        game.Run("click No");
        game.Run("wait 20");
        Assert.Equal("Mind the slimes!", Line);
        Assert.Null(GameObject.Find("OptionsBox"));
        game.Run("mouse 0");
        Assert.Null(GameObject.Find("DialogueBox"));
        game.Run("axis Horizontal 1 3");
        // Once the box closes, movement returns: 3 counts give 8.1 + 0.9 = 9.
        Assert.Equal(9f, Play.Grog.transform.position.x, 3);
    }

    [Fact]
    public void YesAtAnNpcWithoutShopOrQuestGoesOn()
    {
        var game = Play.Overworld("axis Horizontal 1 27", "key e", "wait 40", "mouse 0", "wait 30", "click Yes");
        Assert.Contains("test yes", Debug.lines);
        // After Yes at an NPC with neither shop nor quest, the dialogue index moves on to 2, the
        // cursor is locked again and the look is no longer in menu mode.
        Assert.Equal((2, CursorLockMode.Locked), (GameObject.Find("Villager").GetComponent<Dialogue>().index, Cursor.lockState));
        Assert.False(GameObject.Find("Camera").GetComponent<MouseLook>().menu);
    }
}
