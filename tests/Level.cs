using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads a level through the example's layout, as the example's start does, and runs its first frame.
static class Level
{
    public static void Load(string name)
    {
        SceneManager.sceneLoaded -= Scenes.Build;
        SceneManager.sceneLoaded += Scenes.Build;
        SceneManager.LoadScene(name);
        Engine.Frame();
    }

    public static T Find<T>() where T : Object => Object.FindObjectOfType<T>();
}
