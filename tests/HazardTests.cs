/*
 * Tests the level's hazards: the boundary, the snowballs, the spawner and the sound-effect
 * trigger. Without physics, each contact is delivered directly with SendMessage. Each test starts
 * from Level.Load, which builds the scene and runs its first frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HazardTests
{
    [Fact]
    public void BoundaryEndsRoundOnlyForPlayer()
    {
        Level.Load("BambooUI");
        var boundary = Level.Find<Boundary>();
        // The stray object has a collider and the default tag, and the test expects the boundary
        // to remove it without ending the round.
        var stray = new GameObject("Stray").AddComponent<Collider2D>();
        boundary.gameObject.SendMessage("OnTriggerEnter2D", stray);
        Assert.DoesNotContain(stray, Object.FindObjectsOfType<Collider2D>());
        Assert.Equal(GameController.GameState.playing, boundary.gameController.currState);
        boundary.gameObject.SendMessage("OnTriggerEnter2D", Level.Find<penguinController>().GetComponent<Collider2D>());
        // One frame lets any Update-driven reaction finish before the game-over checks.
        Engine.Frame();
        Assert.Equal(GameController.GameState.inMenu, boundary.gameController.currState);
        // At a time scale of 0, Engine.Frame no longer advances Time.now, so nothing waiting on
        // time comes due.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(boundary.uiAnim.CanvasAnimation.GetBool("isGameOver"));
        Assert.True(boundary.uiAnim.audioSource.mute);
        Assert.False(boundary.uiAnim.audioGameOver.mute);
        Assert.Null(Level.Find<penguinController>());
    }

    [Fact]
    public void SnowballLaunchesOnceAndGoesOnContact()
    {
        Level.Load("BambooUI");
        var prefab = Level.Find<SnowballSpawner>().snw_Hazard_Arr[0];
        // One copy sits on each side of the origin, and each is expected to be launched toward the
        // middle.
        var left = Object.Instantiate(prefab, new Vector3(-1, 0, 0), Quaternion.identity);
        var right = Object.Instantiate(prefab, new Vector3(1, 0, 0), Quaternion.identity);
        // Instantiate clears started, so this frame runs Start on both clones. The second frame
        // checks that the launch velocity is not added again.
        Engine.Frame();
        var launch = left.GetComponent<Rigidbody2D>().velocity;
        Engine.Frame();
        Assert.Equal(launch, left.GetComponent<Rigidbody2D>().velocity);
        Assert.True(launch.x > 0);
        Assert.True(right.GetComponent<Rigidbody2D>().velocity.x < 0);
        var snowball = left.GetComponent<Snowball>();
        left.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = Level.Find<penguinController>().gameObject });
        Assert.True(snowball.hazardSound.isPlaying);
        // The penguin hit is expected to remove the snowball after a delay: still present at 0.2 s
        // and gone by 0.3 s.
        Engine.Run(0.2f);
        Assert.Contains(snowball, Object.FindObjectsOfType<Snowball>());
        Engine.Run(0.1f);
        Assert.DoesNotContain(snowball, Object.FindObjectsOfType<Snowball>());
        // A hit on the platform is expected to remove the snowball at once, with no frame run in
        // between.
        right.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = Level.Find<Explode>().gameObject });
        Assert.Empty(Object.FindObjectsOfType<Snowball>());
    }

    [Fact]
    public void SpawnerSendsSnowballsFromFiveSeconds()
    {
        Level.Load("BambooUI");
        var spawner = Level.Find<SnowballSpawner>();
        // Level.Load already ran one frame, so this is 295 frames in all. After 2.1 s more, the
        // total of 7 s plus a frame must have produced a snowball.
        Engine.Run(4.9f);
        Assert.Empty(Object.FindObjectsOfType<Snowball>());
        Engine.Run(2.1f);
        var snowball = Level.Find<Snowball>();
        // Instantiate names each copy after its prefab plus "(Clone)", so the name shows which
        // prefab was used.
        Assert.Contains(snowball.name, spawner.snw_Hazard_Arr.Select(prefab => prefab.name + "(Clone)"));
        Assert.Equal(spawner.transform.position, snowball.transform.position);
    }

    [Fact]
    public void SoundEffectPlaysForAllButPlayer()
    {
        Level.Load("IcebergUI");
        var effect = Level.Find<soundEffectScript>();
        // The penguin's collider is expected to leave the effect silent, and the platform's
        // collider to start it.
        effect.gameObject.SendMessage("OnTriggerEnter2D", Level.Find<penguinController>().GetComponent<Collider2D>());
        Assert.False(effect.audioEffect.isPlaying);
        effect.gameObject.SendMessage("OnTriggerEnter2D", Level.Find<Explode>().GetComponent<Collider2D>());
        Assert.True(effect.audioEffect.isPlaying);
    }
}
