/*
 * Checks how a swiped piece meets the board: a blocking piece, a bounce pad, fire and two linked
 * teleports. Each test loads a level and adds board objects. It then runs half a second of 60 fps
 * frames so the pieces can settle their free sides, swipes, and asserts on positions, velocities,
 * sounds and component state.
 */
using UnityEngine;
using Xunit;

public class BoardTests : GameTest
{
    [Fact]
    public void SwipeTowardsAPieceWithAnotherBehindItIsRefusedAndLevelFourShowsTheTip()
    {
        // Level 4 opens paused behind its help, and CloseHelp resumes it. With a green piece added
        // at x 3, red's right side reads as blocked and its left as free.
        LevelScene scene = LevelScene.Load("4");
        PlayerController red = scene.pieces[0];
        LevelScene.Piece("Green", 3, null, null);
        Frames(0.1f);
        Assert.Equal(0, Time.timeScale);
        scene.canvas.CloseHelp();
        Frames(0.5f);
        Assert.False(red.freeRight);
        Assert.True(red.freeLeft);

        LevelScene.Swipe(red, Vector2.right);
        Frames(0.5f);
        // The refused swipe leaves red stopped at x -1, with its refusal clip loaded and the tip
        // animation showing.
        Assert.Equal(new Vector3(-1, 0), red.transform.position);
        Assert.False(red.moving);
        Assert.Same(red.onNo, red.GetComponent<AudioSource>().clip);
        Assert.Equal("SpoonfeedingShow", scene.canvas.GetComponent<Spoonfeeding>().instructionAnim.state);
    }

    [Fact]
    public void BouncePadAheadLeavesTheWayFreeAndSendsThePieceBack()
    {
        LevelScene scene = LevelScene.Load("2", 3);
        PlayerController red = scene.pieces[0];
        // The pad at x 1 lies in red's way, yet red's right side still counts as free.
        GameObject pad = Thing("Bounce", 1);
        Frames(0.5f);
        Assert.True(red.freeRight);

        LevelScene.Swipe(red, Vector2.right);
        Frames(0.35f);
        // 0.35 s after the swipe, red has met the pad: it is moving left and the pad's sound
        // plays. 2 s later it is back at x -1.
        Assert.True(red.GetComponent<Rigidbody2D>().velocity.x < 0);
        Assert.True(pad.GetComponent<AudioSource>().isPlaying);
        Frames(2);
        Assert.Equal(new Vector3(-1, 0), red.transform.position);
        Assert.Equal(new Vector3(3, 0), scene.pieces[1].transform.position);
    }

    [Fact]
    public void FireDestroysARestingPieceButNotOneSlidingOverIt()
    {
        LevelScene scene = LevelScene.Load("2");
        Thing("Fire", 1);
        Thing("Fire", -2.5f);
        Frames(0.5f);
        // The second piece rests on one of the fires and is gone within half a second.
        Assert.True(scene.pieces[1] == null);

        LevelScene.Swipe(scene.pieces[0], -Vector2.right);
        Frames(2);
        Assert.True(scene.pieces[0] != null);
        Assert.Equal(new Vector3(-1, 0), scene.pieces[0].transform.position);
    }

    [Fact]
    public void TeleportMovesThePieceToItsTargetOutTheExitSideAndRotatesOnClick()
    {
        LevelScene scene = LevelScene.Load("2", 3);
        PlayerController red = scene.pieces[0];
        // The entry at x 1.5 is entered from the right and sends pieces out below the target at
        // (0, -1.5). The target's own entry is from above, with its exit to the left.
        Teleport entry = Thing("Teleport", 1.5f).AddComponent<Teleport>();
        Teleport target = Thing("Teleport", 0, -1.5f).AddComponent<Teleport>();
        (entry.teleportTarget, entry.entryRight, entry.exitDown, entry.rotateable) = (target.transform, true, true, true);
        (target.teleportTarget, target.entryUp, target.exitLeft) = (entry.transform, true, true);
        entry.playerMask = target.playerMask = 1 << LevelScene.PlayerLayer;
        var particles = LevelScene.Make<ParticleSystem>("Particles", entry.transform);
        particles.gameObject.AddComponent<ParticleBhasmTeleport>();
        Frames(0.5f);
        Assert.True(red.freeRight);

        // A player-tagged object right below the target blocks its exit: the entry closes until it
        // is gone.
        GameObject green = Thing("Player", 0, -2.5f);
        Frames(0.2f);
        Assert.False(entry.entryRight);
        Assert.False(red.freeRight);
        Object.Destroy(green);
        Frames(0.2f);
        Assert.True(entry.entryRight);
        Assert.True(red.freeRight);

        LevelScene.Swipe(red, Vector2.right);
        // Steps single frames and stops on the frame the entry stops being ready. The piece is
        // therefore seen just after the jump: at the target's x, below it, and moving down.
        for (int i = 0; i < 60 && entry.readyToTeleport; i++) PlayerLoop.Step(1 / 60f);
        Assert.Equal(0, red.transform.position.x, 3);
        Assert.True(red.transform.position.y < -1 && red.GetComponent<Rigidbody2D>().velocity.y < 0);
        // Just after a jump, the target's collider is off and the particles are size 4. 0.55 s
        // later both are restored.
        Assert.False(target.GetComponent<CapsuleCollider2D>().enabled);
        Assert.Equal(4, particles.main.startSize.constant);
        Frames(0.55f);
        Assert.True(target.GetComponent<CapsuleCollider2D>().enabled && entry.readyToTeleport);
        Assert.Equal(1, particles.main.startSize.constant);

        // SendMessage runs the handler at once, without a frame. Each click turns both linked
        // sides a quarter turn clockwise: the entry goes right, down, left, and the target's exit
        // goes left, up, right.
        entry.gameObject.SendMessage("OnMouseDown");
        Assert.Equal((false, true, false, true), (entry.entryRight, entry.entryDown, target.exitLeft, target.exitUp));
        entry.gameObject.SendMessage("OnMouseDown");
        Assert.Equal((false, true, false, true), (entry.entryDown, entry.entryLeft, target.exitUp, target.exitRight));
    }
}
