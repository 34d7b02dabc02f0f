/*
 * Tests of movement in the Overworld. Axis commands move 0.3 units per count, the same rate
 * Play.WalkTo divides by, so a count of 10 gives 3 units. The inventory test checks that with the
 * menu open no movement, look or attack input has any effect.
 */
using UnityEngine;
using Xunit;

public class MovementTests
{
    [Fact]
    public void WalksAtMoveSpeedAndJumpsBackOntoTheGround()
    {
        var game = Play.Overworld("axis Vertical 1 10", "axis Horizontal 1 10");
        var grog = Play.Grog.transform;
        Assert.Equal(3, grog.position.z, 2);
        Assert.Equal(3, grog.position.x, 2);
        game.Run("key Jump");
        game.Run("wait 25");
        // At the top of the jump Grog is between 2.5 and 3.1 units high. After 40 more waits he is
        // back on the ground and grounded.
        Assert.InRange(grog.position.y, 2.5f, 3.1f);
        game.Run("wait 40");
        Assert.Equal(0, grog.position.y, 2);
        Assert.True(Play.Get<PlayerMovement>("Grog").isGrounded);
    }

    [Fact]
    public void MouseTurnsGrogAndPitchIsHeldAtNinetyDegrees()
    {
        // 45 counts of Mouse X turn Grog to face +x, so 2 degrees per count. 100 counts of Mouse Y
        // would be 200 degrees, but the camera is held at 90 degrees straight up.
        var game = Play.Overworld("axis Mouse X 1 45", "axis Mouse Y 1 100");
        Assert.Equal(1, Play.Grog.transform.forward.x, 3);
        Assert.Equal(1, GameObject.Find("Camera").transform.forward.y, 3);
        game.Run("axis Mouse Y -1 45");
        // Only 45 counts down bring the camera back to level, so the excess beyond 90 degrees was
        // dropped rather than stored.
        Assert.Equal(0, GameObject.Find("Camera").transform.forward.y, 3);
    }

    [Fact]
    public void TabOpensTheInventoryAndFreezesGrogUntilTabAgain()
    {
        var game = Play.Overworld("key tab");
        Assert.True(Play.Grog.Menu.activeSelf);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        foreach (var c in new[] { "axis Vertical 1 10", "key Jump", "axis Mouse X 1 10", "axis Mouse Y 1 10", "mouse 0", "wait 30" }) game.Run(c);
        Assert.Equal(Vector3.zero, Play.Grog.transform.position);
        Assert.Equal(Quaternion.identity, Play.Grog.transform.rotation);
        Assert.Equal(0, GameObject.Find("Camera").transform.forward.y, 3);
        Assert.Null(Play.Get<Animator>("Hands").lastTrigger);
        game.Run("key tab");
        Assert.False(Play.Grog.Menu.activeSelf);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        game.Run("axis Vertical 1 10");
        Assert.Equal(3, Play.Grog.transform.position.z, 2);
    }
}
