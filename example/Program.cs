// The engine's part: loads the title scene and plays one scripted session as a player would,
// printing a status line per step, until the game quits.
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    /// <summary>
    /// Returns the first matching component on an active live object, in the order the objects were
    /// created, or null when there is none.
    /// </summary>
    static T Find<T>() where T : Object => Object.FindObjectOfType<T>();
    /// <summary>
    /// Looked up again on each use, so after a scene load it reaches the canvas that Scenes.Build
    /// has just made, not a destroyed one.
    /// </summary>
    static UI_Animation Ui => Find<UI_Animation>();
    /// <summary>
    /// A parameter the animator was never given reads false, so a step that sets nothing still
    /// prints a value.
    /// </summary>
    static string Param(string name) => name + " " + Ui.CanvasAnimation.GetBool(name);

    static string Mixer(string parameter)
    {
        // A mixer parameter that was never set, or was cleared, comes back as 0.
        Ui.audioMix.GetFloat(parameter, out float value);
        return parameter + " " + value;
    }

    /// <summary>
    /// Input.Press only takes effect at the next frame's Input.NextFrame, so one frame is run after
    /// the press. The result is the change in angular velocity across that frame.
    /// </summary>
    static string Push(string button)
    {
        var rb = Find<Explode>().rb;
        float before = rb.angularVelocity;
        Input.Press(button);
        Engine.Frame();
        return "torque " + (rb.angularVelocity - before);
    }

    static void Main()
    {
        bool running = true;
        // The loop below checks this flag before each step, so the step that raises quitting is
        // the last one run and printed.
        Application.quitting += () => running = false;
        // LoadScene raises sceneLoaded at once and Build fills the scene in that handler, so this
        // has to be subscribed first. It stays subscribed, so later loads from level select and
        // restart are built too.
        SceneManager.sceneLoaded += Scenes.Build;
        SceneManager.LoadScene("IcebergUI");
        // The steps run strictly in order, and each one depends on the state the earlier steps
        // left behind. Each returns the value it changed for the status line.
        var steps = new (string name, System.Func<string> act)[]
        {
            ("title", () => { Engine.Run(1); return "time scale " + Time.timeScale; }),
            ("settings", () => { Ui.SettingsMenu(); return Param("isSettings"); }),
            ("music mute", () => { Ui.musicMute(); return Mixer("MyExposedParam"); }),
            ("sfx mute", () => { Ui.sfxMute(); return Mixer("MyExposedParam 1"); }),
            ("back", () => { Ui.SettingsBack(); return Param("isSettings"); }),
            ("how to", () => { Ui.HowToMenu(); return Param("HowTo"); }),
            ("main menu", () => { Ui.MainMenu(); return Param("isMainMenu"); }),
            ("play", () => { Ui.PlayGame(); Find<GameController>().playGame(); Engine.Run(2.1f); return Param("isPlay"); }),
            ("level select", () => { Ui.LevelSelect(); return Param("isLevelSelect"); }),
            ("forest", () => { Ui.ForestUI(); Engine.Frame(); return "level loaded"; }),
            ("Fire1", () => Push("Fire1")),
            ("Fire2", () => Push("Fire2")),
            ("tilt 20 degrees", () =>
            {
                // The tilt test expects 20 degrees to make the penguin panic and 10 degrees not
                // to.
                Find<Explode>().transform.rotation = Quaternion.Euler(0, 0, 20);
                Engine.Frame();
                return "isPanics " + Find<penguinController>().GetComponent<Animator>().GetBool("isPanics");
            }),
            ("snowball strikes", () =>
            {
                // The spawner test sees no snowball by 4.9 s after load and one by 7 s, so seven
                // more seconds leaves time for one to exist.
                Engine.Run(7);
                var snowball = Find<Snowball>();
                // There is no physics, so contact is delivered by message. The hazard test sees a
                // snowball hit by the penguin vanish between 0.2 s and 0.3 s, which the next half
                // second covers.
                snowball.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = Find<penguinController>().gameObject });
                Engine.Run(0.5f);
                // An index below 0 means Destroy has taken the snowball out of the live objects.
                return snowball.name + " gone " + (System.Array.IndexOf(Object.FindObjectsOfType<Snowball>(), snowball) < 0);
            }),
            ("penguin falls", () =>
            {
                Find<Boundary>().gameObject.SendMessage("OnTriggerEnter2D", Find<penguinController>().GetComponent<Collider2D>());
                Engine.Frame();
                // After Destroy, Find no longer sees the penguin and returns null.
                return Param("isGameOver") + ", penguin gone " + (Find<penguinController>() == null);
            }),
            ("restart", () => { Find<GameController>().restart(); Engine.Run(1.1f); return "fresh round"; }),
            ("countdown", () => { Engine.Run(31); return Param("isVictory"); }),
            ("quit", () => { Ui.QuitGame(); return Param("isQuit"); }),
        };
        for (int step = 0; running; step++)
        {
            // The controller is found again on every step, because restart and level loads replace
            // it with a new one.
            string changed = steps[step].act();
            var game = Find<GameController>();
            System.Console.WriteLine($"[{SceneManager.GetActiveScene().name}] {game.currState}, timer {game.scoreText.text}: {steps[step].name}: {changed}");
        }
    }
}
