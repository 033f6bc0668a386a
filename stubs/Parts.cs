// Stand-in for the Unity engine's math, physics, audio, animation, UI and scene types: only the
// members the game's scripts and their host call. Nothing moves and nothing sounds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public void Set(float newX, float newY) { x = newX; y = newY; }
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    // Turns about z alone: the platform only tilts in the plane of the game.
    public struct Quaternion
    {
        public float z, w;
        public static Quaternion identity => new Quaternion { w = 1 };

        public static Quaternion Euler(float x, float y, float z)
        {
            double half = z * Math.PI / 360;
            return new Quaternion { z = (float)Math.Sin(half), w = (float)Math.Cos(half) };
        }

        // The z angle in degrees, in [0, 360).
        public Vector3 eulerAngles
        {
            get
            {
                float degrees = (float)(Math.Atan2(z, w) * 360 / Math.PI);
                if (degrees < 0) degrees += 360;
                return new Vector3(0, 0, degrees >= 360 ? 0 : degrees);
            }
        }
    }

    // Adds up what is applied to it; there is no physics step.
    public class Rigidbody2D : Component
    {
        public float angularVelocity;
        public Vector2 velocity;
        public void AddTorque(float torque) => angularVelocity += torque;
        public void AddForce(Vector2 force) => velocity += force;
    }

    public class Collider2D : Behaviour { }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool mute, isPlaying;
        public void Play() => isPlaying = true;
        public void PlayOneShot(AudioClip clip) => isPlaying = true;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetTrigger(string name) => parameters[name] = true;
        public bool GetBool(string name) => parameters.GetValueOrDefault(name);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.Audio
{
    // A parameter never set, or cleared, reads 0.
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public bool GetFloat(string name, out float value)
        {
            parameters.TryGetValue(name, out value);
            return true;
        }

        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            return true;
        }

        public bool ClearFloat(string name) => parameters.Remove(name) || true;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public static bool operator ==(Scene a, Scene b) => a.name == b.name;
        public static bool operator !=(Scene a, Scene b) => a.name != b.name;
        public override bool Equals(object other) => other is Scene scene && scene == this;
        public override int GetHashCode() => name?.GetHashCode() ?? 0;
    }

    public static class SceneManager
    {
        static Scene active;

        // Raised when a scene is loaded; the host builds its objects here.
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;

        // Only a loaded scene is found.
        public static Scene GetSceneByName(string name) => name == active.name ? active : default;

        public static void LoadScene(string sceneName)
        {
            foreach (var gameObject in Engine.objects.ToArray()) Object.Destroy(gameObject);
            active = new Scene { name = sceneName };
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }

        public static void LoadSceneAsync(string sceneName) => LoadScene(sceneName);
    }
}
