using UnityEngine;
using Xunit;

public class RoundTests
{
    [Fact]
    public void CountdownEndsInVictory()
    {
        Level.Load("BambooUI");
        var game = Level.Find<GameController>();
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
}
