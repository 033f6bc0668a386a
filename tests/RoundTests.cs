/*
 * Tests the round's lifecycle through GameController: the 30-second countdown to victory, the
 * title scene waiting in the menu, pause, and restart. Timer values follow from frames of 1/60 s
 * scaled by Time.timeScale.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RoundTests
{
    [Fact]
    public void CountdownEndsInVictory()
    {
        Level.Load("BambooUI");
        var game = Level.Find<GameController>();
        // The load frame plus 66 frames is about 1.12 s, so the timer shows 29. Two seconds later
        // it shows 27. The next 29 s pass the 30 s mark.
        Engine.Run(1.1f);
        Assert.Equal("29", game.scoreText.text);
        Engine.Run(2);
        Assert.Equal("27", game.scoreText.text);
        Assert.False(game.uiAnim.CanvasAnimation.GetBool("isVictory"));
        Engine.Run(29);
        Assert.Equal(GameController.GameState.victory, game.currState);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(game.uiAnim.CanvasAnimation.GetBool("isVictory"));
    }

    [Fact]
    public void TitleWaitsInMenuUntilPlay()
    {
        Level.Load("IcebergUI");
        var game = Level.Find<GameController>();
        // The title scene waits at a time scale of 0, so these frames move no time and the timer
        // stays at 30.
        Engine.Run(2);
        Assert.Equal(GameController.GameState.inMenu, game.currState);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("30", game.scoreText.text);
        game.uiAnim.PlayGame();
        game.playGame();
        Engine.Run(1.1f);
        Assert.True(game.uiAnim.CanvasAnimation.GetBool("isPlay"));
        Assert.Equal("29", game.scoreText.text);
    }

    [Fact]
    public void PauseHoldsTimerAndRestartReloads()
    {
        Level.Load("BambooUI");
        var game = Level.Find<GameController>();
        // Pausing at about 1.52 s holds the timer at 29. After play, 36 frames bring game time to
        // about 2.12 s, so it shows 28.
        Engine.Run(1.5f);
        game.pauseGame();
        Engine.Run(2);
        Assert.Equal("29", game.scoreText.text);
        Assert.Equal(0f, Time.timeScale);
        game.playGame();
        Engine.Run(0.6f);
        Assert.Equal("28", game.scoreText.text);
        // The restart is expected to reload the same scene, and the frame starts the new scripts.
        // A new controller is found that shows 30 and is already playing.
        game.restart();
        Engine.Frame();
        var fresh = Level.Find<GameController>();
        Assert.NotSame(game, fresh);
        Assert.Equal("BambooUI", SceneManager.GetActiveScene().name);
        Assert.Equal("30", fresh.scoreText.text);
        Assert.Equal(GameController.GameState.playing, fresh.currState);
    }
}
