// Stands in for the engine's scene files: builds the level layout, with every Inspector field the
// scripts read, when BambooUI, DesertUI or IcebergUI is loaded. All three share one layout.
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    // One mixer for the whole game, as an asset outlives the scenes.
    static readonly AudioMixer mixer = new AudioMixer();

    /// <summary>
    /// Every scene name gets the same layout, and the load mode is ignored. LoadScene has already
    /// destroyed every old object, so each call starts from empty.
    /// </summary>
    public static void Build(Scene scene, LoadSceneMode mode)
    {
        var canvas = new GameObject("Canvas");
        var ui = canvas.AddComponent<UI_Animation>();
        // The canvas animator holds the menu bools that the steps and tests read back.
        ui.CanvasAnimation = canvas.AddComponent<Animator>();
        ui.audioButton = canvas.AddComponent<AudioSource>();
        ui.click = new AudioClip();
        ui.audioSource = canvas.AddComponent<AudioSource>();
        // The music starts playing at load. The game-over audio starts muted, and the boundary
        // test expects these two to swap on game over.
        ui.audioSource.Play();
        ui.audioGameOver = canvas.AddComponent<AudioSource>();
        ui.audioGameOver.mute = true;
        ui.audioMix = mixer;

        var controller = new GameObject("GameController");
        var game = controller.AddComponent<GameController>();
        game.scoreText = canvas.AddComponent<Text>();
        // Starts at 30, which is why the timer text reads "30" before a round runs.
        game.timer = 30;
        game.uiAnim = ui;
        controller.AddComponent<Scene_Controller>();

        var platform = new GameObject("Platform") { tag = "Iceberg" };
        var explode = platform.AddComponent<Explode>();
        explode.rb = platform.AddComponent<Rigidbody2D>();
        // Every object that tests send trigger messages about needs a Collider2D, so that
        // GetComponent<Collider2D> finds one.
        platform.AddComponent<Collider2D>();
        explode.impactSource = platform.AddComponent<AudioSource>();
        explode.gameController = game;

        var penguin = new GameObject("Penguin") { tag = "Player" };
        penguin.AddComponent<Animator>();
        penguin.AddComponent<Collider2D>();
        var rider = penguin.AddComponent<penguinController>();
        rider.Platform = platform;
        rider.audioEffect = penguin.AddComponent<AudioSource>();
        rider.click = new AudioClip();

        var sound = new GameObject("SoundEffect");
        sound.AddComponent<Collider2D>();
        var effect = sound.AddComponent<soundEffectScript>();
        effect.audioEffect = sound.AddComponent<AudioSource>();
        effect.click = new AudioClip();

        var boundary = new GameObject("Boundary").AddComponent<Boundary>();
        boundary.gameObject.AddComponent<Collider2D>();
        boundary.gameController = game;
        boundary.uiAnim = ui;

        var spawner = new GameObject("SnowballSpawner").AddComponent<SnowballSpawner>();
        // Spawned snowballs appear at this position, and the spawner test compares against it.
        spawner.transform.position = new Vector3(-8, 3, 0);
        for (int i = 0; i < 3; i++)
        {
            var prefab = new GameObject("Snowball " + (i + 1));
            // Kept inactive, so the prefab gets no Start or Update and FindObjectsOfType skips it.
            // Instantiate builds a new GameObject, and new GameObjects start active.
            prefab.SetActive(false);
            prefab.AddComponent<Rigidbody2D>();
            prefab.AddComponent<Collider2D>();
            prefab.AddComponent<AudioSource>();
            var snowball = prefab.AddComponent<Snowball>();
            // For i = 0, 1, 2 this gives 100, 150 and 200.
            snowball.xForce = 100 + 50 * i;
            snowball.yForce = 50;
            snowball.ouchSound = new AudioClip();
            // Only indexes 0 to 2 are written, so the array must already hold at least three
            // slots.
            spawner.snw_Hazard_Arr[i] = prefab;
        }
    }
}
