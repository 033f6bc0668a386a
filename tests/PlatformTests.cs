/*
 * Tests the platform and the penguin riding it: torque from the fire buttons relative to the tilt,
 * growth of the idle wobble over time, the penguin's panic at tilt, and which contacts make sound.
 * Tilt is set directly on the transform, and contacts are sent as messages.
 */
using UnityEngine;
using Xunit;

public class PlatformTests
{
    /// <summary>
    /// Angular velocity is zeroed first, so the result is only the torque from this one frame.
    /// Passing null presses nothing.
    /// </summary>
    static float Push(Explode platform, string button)
    {
        platform.rb.angularVelocity = 0;
        if (button != null) Input.Press(button);
        Engine.Frame();
        return platform.rb.angularVelocity;
    }

    [Fact]
    public void ButtonsPushByTiltWhilePlaying()
    {
        Level.Load("BambooUI");
        var platform = Level.Find<Explode>();
        // At -20 degrees, Fire1 is expected to give the full torqForce, and Fire2 a negative push
        // no larger than torqForce times randRange. At +20 degrees the two buttons swap roles.
        platform.transform.rotation = Quaternion.Euler(0, 0, -20);
        Assert.Equal(platform.torqForce, Push(platform, "Fire1"));
        Assert.InRange(Push(platform, "Fire2"), -platform.torqForce * platform.randRange, 0);
        platform.transform.rotation = Quaternion.Euler(0, 0, 20);
        Assert.InRange(Push(platform, "Fire1"), 0, platform.torqForce * platform.randRange);
        Assert.Equal(-platform.torqForce, Push(platform, "Fire2"));
        Assert.Equal(0, Push(platform, null));
        // Once the game is paused, a press is expected to add no torque.
        platform.gameController.pauseGame();
        Assert.Equal(0, Push(platform, "Fire1"));
    }

    [Fact]
    public void IdleWobbleGrowsAndImpactsSound()
    {
        Level.Load("BambooUI");
        var platform = Level.Find<Explode>();
        // With the load frame included, 0.95 s is 58 frames, just under a second. idleTorq is
        // expected to rise by 0.25 after the first second and again by about 1.35 s.
        Engine.Run(0.95f);
        Assert.Equal(1.5f, platform.idleTorq);
        Engine.Run(0.1f);
        Assert.Equal(1.75f, platform.idleTorq);
        Engine.Run(0.3f);
        Assert.Equal(2f, platform.idleTorq);
        platform.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = Level.Find<penguinController>().gameObject });
        Assert.False(platform.impactSource.isPlaying);
        platform.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = Level.Find<soundEffectScript>().gameObject });
        Assert.True(platform.impactSource.isPlaying);
    }

    [Fact]
    public void PenguinPanicsAtTiltAndScreams()
    {
        Level.Load("IcebergUI");
        var penguin = Level.Find<penguinController>();
        // 358 degrees reads back as 358 in the range [0, 360) and is expected not to panic. 20
        // degrees panics, and 10 degrees does not.
        foreach (var (degrees, panics) in new[] { (20f, true), (10f, false), (358f, false) })
        {
            penguin.Platform.transform.rotation = Quaternion.Euler(0, 0, degrees);
            Engine.Frame();
            Assert.Equal(panics, penguin.GetComponent<Animator>().GetBool("isPanics"));
        }
        penguin.gameObject.SendMessage("OnTriggerEnter2D", penguin.Platform.GetComponent<Collider2D>());
        Assert.False(penguin.audioEffect.isPlaying);
        penguin.gameObject.SendMessage("OnTriggerEnter2D", Level.Find<soundEffectScript>().GetComponent<Collider2D>());
        Assert.True(penguin.audioEffect.isPlaying);
    }
}
