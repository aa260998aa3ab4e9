/*
 * Drives Game through frames and trigger entries, then checks player walking, scene exits,
 * teleporter counting, the camera, the NPC and the antenna. Each test starts from a fresh
 * SampleScene.
 */
using System;
using UnityEngine;
using Xunit;

public class GameTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so every test gets its own freshly loaded game.
    /// </summary>
    private readonly Game game = new Game();

    private Transform Player => game.Find("Player").transform;
    private PlayerContoroller Controller => Player.GetComponent<PlayerContoroller>();

    [Fact]
    public void WalkMovesByTheAxisAndTurnsThePlayer()
    {
        (float, bool, bool) Walk() => (MathF.Round(Player.position.x, 4), Player.GetComponent<Animator>().GetBool("Walking"), Player.GetComponent<SpriteRenderer>().flipX);
        // Ten frames of 0.02 s at axis 1 reach x = 1, which means 5 units per second. Four frames
        // back then give 1 - 4 × 0.02 × 5 = 0.6. Rounding to four places removes float error.
        game.Frames(1, 10);
        Assert.Equal((1f, true, false), Walk());
        game.Frames(-1, 4);
        Assert.Equal((0.6f, true, true), Walk());
        game.Frames(0, 1);
        Assert.Equal((0.6f, false, true), Walk());
    }

    [Theory]
    [InlineData(76, true, false, "ClearScene")]
    [InlineData(-6, false, true, "ClearScene")]
    [InlineData(76, false, true, "SampleScene")]
    [InlineData(-6, true, false, "SampleScene")]
    public void LeavingLoadsClearSceneOnlyPastTheOpenExit(float x, bool right, bool left, string scene)
    {
        // The scene changes to ClearScene only when the flag for the side the player has passed is
        // set.
        Player.position = new Vector3(x, 0, 0);
        (Controller.right, Controller.left) = (right, left);
        game.Frames(0, 1);
        Assert.Equal(scene, game.scene);
    }

    [Theory]
    [InlineData("Terepo-to1", 0, "2")]
    [InlineData("Terepo-to2", 0, "0")]
    [InlineData("Terepo-to4", 50, "0")]
    [InlineData("Terepo-to5", 50, "2")]
    public void TeleportersLeadToTheirSideAndCountOrReset(string tag, float min, string sign)
    {
        // A first pass through Terepo-to1 followed by a second gives the signs "2"; a different
        // teleporter resets them to "0". Right-hand teleporters land between 0 and 20, left-hand
        // ones between 50 and 70.
        game.Enter("Terepo-to1");
        game.Enter(tag);
        Assert.InRange(Player.position.x, min, min + 20);
        Assert.All(game.objects.FindAll(o => o.name == "Sign"), o => Assert.Equal(sign, o.GetComponent<SpriteRenderer>().sprite.name));
    }

    [Theory]
    [InlineData(1, "Terepo-to2", "bgExitRight", 0)]
    [InlineData(-1, "Terepo-to5", "bgExitLeft", 70)]
    public void AtEightTheNextPassOpensTheExitThePlayerFaces(float axis, string tag, string exit, float x)
    {
        // Eight passes bring the count to eight. One frame at the given axis sets the facing, and
        // the next pass opens that side's exit and lands at 0 or 70.
        for (int i = 0; i < 8; i++)
            game.Enter("Terepo-to1");
        game.Frames(axis, 1);
        game.Enter(tag);
        Assert.Equal("bgExit", game.Find(exit).GetComponent<SpriteRenderer>().sprite?.name);
        Assert.Equal((axis > 0, axis < 0, x), (Controller.right, Controller.left, Player.position.x));
    }

    [Fact]
    public void AClickInTheClearSceneStartsAgain()
    {
        game.Load("ClearScene");
        game.Frames(0, 1);
        Assert.Equal("ClearScene", game.scene);
        // Mouse button 0 counts as the click that restarts the game.
        game.Frames(0, 1, 0);
        Assert.Equal("SampleScene", game.scene);
    }

    [Fact]
    public void CameraStandsAboveThePlayer()
    {
        game.Frames(1, 3);
        var camera = game.Find("Main Camera").transform.position;
        Assert.Equal((Player.position.x, 0.82f, -10f), (camera.x, camera.y, camera.z));
    }

    [Fact]
    public void NpcTurnsAndFlipsAtEachEnd()
    {
        var npc = game.Find("NPC").transform;
        // 126 frames bring the NPC to x = 5 and turn it. 251 more frames bring it to -5.
        game.Frames(0, 126);
        Assert.Equal((5f, -1f), (npc.position.x, npc.localScale.x));
        game.Frames(0, 251);
        Assert.Equal((-5f, 1f), (npc.position.x, npc.localScale.x));
    }

    [Fact]
    public void AntennaComesToTheFrontFirstThenSwapsEachInterval()
    {
        var antenna = game.Find("Antenna").GetComponent<SpriteRenderer>();
        // After one frame the antenna shows 15. It still shows 15 after 50 frames (1.0 s) and
        // shows -10 after 52 frames (1.04 s).
        game.Frames(0, 1);
        Assert.Equal(15, antenna.sortingOrder);
        game.Frames(0, 49);
        Assert.Equal(15, antenna.sortingOrder);
        game.Frames(0, 2);
        Assert.Equal(-10, antenna.sortingOrder);
    }
}
