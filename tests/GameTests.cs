using System;
using UnityEngine;
using Xunit;

public class GameTests
{
    private readonly Game game = new Game();

    private Transform Player => game.Find("Player").transform;

    [Fact]
    public void WalkMovesByTheAxisAndTurnsThePlayer()
    {
        (float, bool, bool) Walk() => (MathF.Round(Player.position.x, 4), Player.GetComponent<Animator>().GetBool("Walking"), Player.GetComponent<SpriteRenderer>().flipX);
        game.Frames(1, 10);
        Assert.Equal((1f, true, false), Walk());
        game.Frames(-1, 4);
        Assert.Equal((0.6f, true, true), Walk());
        game.Frames(0, 1);
        Assert.Equal((0.6f, false, true), Walk());
    }
}
