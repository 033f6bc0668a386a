// Stand-in for the Unity engine (UnityEngine): the objects, components and player loop that the
// game's scripts run on, with only the members the scripts and their host call. No physics,
// rendering or sound output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        // Takes a GameObject out of the live objects at once; its coroutines and invokes stop with it.
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.destroyed = true;
                Engine.objects.Remove(gameObject);
            }
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var component in original.components)
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour) behaviour.started = false;
                copy.components.Add(clone);
            }
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform.gameObject = this;
            Engine.objects.Add(this);
        }

        // An inactive object, such as a prefab, gets no Start or Update and is not found.
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public bool CompareTag(string tag) => this.tag == tag;

        // Calls the method, public or private, on each script of this object that has it.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
                Engine.Call(behaviour, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // Runs the routine up to its first yield now, and on from each yield when it is due.
        public void StartCoroutine(IEnumerator routine) =>
            Engine.Step(new Engine.Routine { owner = this, body = routine, due = Time.now });

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            StartCoroutine(Repeat(methodName, time, repeatRate));

        IEnumerator Repeat(string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                Engine.Call(this, methodName);
                yield return new WaitForSeconds(repeatRate);
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        // There are no parents here, so the local rotation is the rotation.
        public Quaternion localRotation => rotation;
    }

    /// <summary>The player loop, which only the stand-in has: the host runs it frame by frame.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double due;
        }

        // One frame of 1/60 s: Start on the scripts not yet started, Update on each, then what is due.
        public static void Frame()
        {
            Input.NextFrame();
            Time.now += Time.timeScale / 60.0;
            var live = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (var behaviour in live)
            {
                if (behaviour.started || behaviour.gameObject.destroyed) continue;
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in live)
                if (!behaviour.gameObject.destroyed) Call(behaviour, "Update");
            foreach (var routine in routines.ToArray())
            {
                if (routine.owner.gameObject.destroyed) routines.Remove(routine);
                else if (routine.due <= Time.now + 1e-6)
                {
                    routines.Remove(routine);
                    Step(routine);
                }
            }
        }

        public static void Run(float seconds)
        {
            for (int frames = (int)Math.Round(seconds * 60); frames > 0; frames--) Frame();
        }

        internal static void Step(Routine routine)
        {
            if (!routine.body.MoveNext()) return;
            if (routine.body.Current is WaitForSeconds wait) routine.due += wait.seconds;
            routines.Add(routine);
        }

        internal static void Call(MonoBehaviour behaviour, string methodName, object value = null)
        {
            var method = behaviour.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null,
                method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        internal static double now;
        public static float timeScale = 1f;
        // Scaled seconds since the start.
        public static float time => (float)now;
    }

    public static class Input
    {
        static HashSet<string> pressed = new HashSet<string>(), down = new HashSet<string>();

        // Holds the button down for the next frame alone.
        public static void Press(string button) => pressed.Add(button);

        public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);

        internal static void NextFrame()
        {
            down = pressed;
            pressed = new HashSet<string>();
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static float value => (float)random.NextDouble();
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }
}
