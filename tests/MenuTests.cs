/*
 * Tests the menu buttons on UI_Animation: the canvas bools each one sets or clears, the click
 * sound, the two mute toggles and the level-select scene loads. Later checks depend on the bools
 * left by earlier clicks, so the order of clicks matters.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
    [Fact]
    public void ButtonsSetCanvasAndClick()
    {
        Level.Load("IcebergUI");
        var ui = Level.Find<UI_Animation>();
        var canvas = ui.CanvasAnimation;
        void Click(System.Action button)
        {
            // AudioSource never resets isPlaying by itself, so it is cleared before each button.
            // Otherwise an earlier click would make the assertion pass.
            ui.audioButton.isPlaying = false;
            button();
            Assert.True(ui.audioButton.isPlaying);
        }
        Click(ui.SettingsMenu);
        Assert.True(canvas.GetBool("isSettings"));
        Click(ui.LevelSelect);
        Assert.True(canvas.GetBool("isLevelSelect"));
        Click(ui.SettingsBack);
        Assert.True(canvas.GetBool("isSettingsBack"));
        // Back is expected to clear both isSettings and isLevelSelect.
        Assert.False(canvas.GetBool("isSettings") || canvas.GetBool("isLevelSelect"));
        Click(ui.HowToMenu);
        Click(ui.SettingsPlay);
        Assert.True(canvas.GetBool("HowTo") && canvas.GetBool("isPlay"));
        Click(ui.MainMenu);
        Assert.True(canvas.GetBool("isMainMenu"));
        Assert.False(canvas.GetBool("isPlay") || canvas.GetBool("HowTo"));
        // Play after the main menu is expected to clear isMainMenu.
        Click(ui.SettingsPlay);
        Assert.False(canvas.GetBool("isMainMenu"));
        bool quit = false;
        System.Action onQuit = () => quit = true;
        // The handler is removed right away, because quitting is a static event that outlives this
        // test.
        Application.quitting += onQuit;
        Click(ui.QuitGame);
        Application.quitting -= onQuit;
        Assert.True(canvas.GetBool("isQuit") && quit);
    }

    [Fact]
    public void MutesToggleTheirOwnMixerParameter()
    {
        Level.Load("IcebergUI");
        var ui = Level.Find<UI_Animation>();
        float Read(string parameter)
        {
            ui.audioMix.GetFloat(parameter, out float value);
            return value;
        }
        // Scenes keeps one mixer across every load. Calling each toggle twice leaves its parameter
        // back at 0, so the next entry and later tests start from 0.
        foreach (var (mute, own, other) in new (System.Action, string, string)[]
            { (ui.musicMute, "MyExposedParam", "MyExposedParam 1"), (ui.sfxMute, "MyExposedParam 1", "MyExposedParam") })
        {
            mute();
            Assert.Equal(-80f, Read(own));
            Assert.Equal(0f, Read(other));
            mute();
            Assert.Equal(0f, Read(own));
        }
    }

    [Fact]
    public void LevelSelectLoadsLevels()
    {
        Level.Load("IcebergUI");
        // Each load destroys the old canvas, so the UI is found again for every select. Only
        // IcebergUI, the title scene, is expected to wait in the menu.
        foreach (var (select, scene, state) in new (System.Action<UI_Animation>, string, GameController.GameState)[]
        {
            (ui => ui.ForestUI(), "BambooUI", GameController.GameState.playing),
            (ui => ui.DesertUIScene(), "DesertUI", GameController.GameState.playing),
            (ui => ui.IceUIScene(), "IcebergUI", GameController.GameState.inMenu),
        })
        {
            select(Level.Find<UI_Animation>());
            Engine.Frame();
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
            Assert.Equal(state, Level.Find<GameController>().currState);
        }
    }
}
