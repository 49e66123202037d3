// A plain stand-in for Unity's engine (UnityEngine, .SceneManagement, .UI, .EventSystems), written from
// how the scripts in src/ call it; it is not Unity's code. Engine is the host loop that the player drives:
// a clock, frames, coroutines and scenes, and one printed line for whatever a person would see or hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Seconds between two frames.</summary>
        public const double FrameTime = 0.02;
        // Waits are floats (9.4f is 9.3999996), so a wait is over on the frame within this of its end.
        const double Slack = 1e-4;
        const BindingFlags Own = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static TextWriter Out = Console.Out;
        /// <summary>The scenes in build order: a name and the code that builds it.</summary>
        public static (string name, Action build)[] Scenes;
        /// <summary>The loaded scene's objects.</summary>
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static bool Quit;
        internal static int pendingScene = -1;
        static long frame;
        static bool building;
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(double at, GameObject target)> doomed = new List<(double, GameObject)>();

        public static double Time => frame * FrameTime;

        public static void Print(string line)
        {
            if (!building)
                Out.WriteLine(string.Format(CultureInfo.InvariantCulture, "[{0:0.00}s] {1}", Time, line));
        }

        /// <summary>Starts the clock from zero on scene index.</summary>
        public static void Boot(int index)
        {
            frame = 0;
            Quit = false;
            pendingScene = -1;
            Load(index);
        }

        static void Load(int index)
        {
            Objects.Clear();
            routines.Clear();
            doomed.Clear();
            building = true;
            try { Scenes[index].build(); } finally { building = false; }
            Print($"scene {index} {Scenes[index].name} loaded");
            RunStarts();
        }

        /// <summary>Keeps an object out of the scene, as a prefab asset is, for Instantiate to copy.</summary>
        public static GameObject Prefab(GameObject original)
        {
            Objects.Remove(original);
            return original;
        }

        public static IEnumerable<MonoBehaviour> Behaviours() =>
            Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();

        /// <summary>Runs what a script does; an exception is printed and the run goes on, as Unity logs it.</summary>
        public static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Print("error: " + (e is TargetInvocationException t ? t.InnerException : e).Message); }
        }

        /// <summary>Runs the frames in seconds: Start on new behaviours, Update, coroutines, destroys.</summary>
        public static void Advance(double seconds)
        {
            for (long n = (long)Math.Round(seconds / FrameTime); n > 0 && !Quit; n--)
            {
                frame++;
                RunStarts();
                foreach (MonoBehaviour b in Behaviours())
                    Call(b, "Update");
                foreach (Routine r in routines.ToList())
                    if (routines.Contains(r) && r.resumeAt <= Time + Slack)
                        Guard(r.Step);
                foreach (var d in doomed.Where(d => d.at <= Time + Slack).ToList())
                {
                    doomed.Remove(d);
                    Objects.RemoveAll(o => o.IsUnder(d.target));
                    routines.RemoveAll(r => r.owner.gameObject.IsUnder(d.target));
                    Print(d.target.name + " destroyed");
                }
                EndOfFrame();
            }
        }

        /// <summary>Ends the frame: a scene that was asked for is loaded in place of this one.</summary>
        public static void EndOfFrame()
        {
            int index = pendingScene;
            pendingScene = -1;
            if (index >= 0)
                Load(index);
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
        }

        internal static void Call(MonoBehaviour b, string method)
        {
            MethodInfo m = b.GetType().GetMethod(method, Own, null, Type.EmptyTypes, null);
            if (m != null)
                Guard(() => m.Invoke(b, null));
        }

        internal static void StartCoroutine(MonoBehaviour owner, string name, IEnumerator body)
        {
            var r = new Routine { owner = owner, name = name, body = body };
            routines.Add(r);
            r.Step();
        }

        internal static IEnumerator Named(MonoBehaviour owner, string name) =>
            (IEnumerator)owner.GetType().GetMethod(name, Own, null, Type.EmptyTypes, null).Invoke(owner, null);

        internal static void StopCoroutine(MonoBehaviour owner, string name) =>
            routines.RemoveAll(r => r.owner == owner && r.name == name);

        internal static void Destroy(GameObject target, double seconds) => doomed.Add((Time + seconds, target));

        class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator body;
            public double resumeAt;

            public void Step()
            {
                if (!body.MoveNext())
                    routines.Remove(this);
                else
                    resumeAt = Time + (body.Current is WaitForSeconds w ? w.seconds : 0);
            }
        }
    }

    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Only a GameObject can be copied here, and only its own components, each shallowly: child
        /// objects are not cloned, and fields that pointed at the original or its parts still do.
        /// Unity's Instantiate takes any Object, copies the whole hierarchy and points such
        /// references at the copies.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var source = (GameObject)(Object)original;
            var copy = new GameObject(source.name + "(Clone)");
            copy.transform.SetParent(parent);
            foreach (Component c in source.GetComponents<Component>().Where(c => !(c is Transform)))
                copy.Add(c.Copy());
            copy.SetActive(source.activeSelf);
            Rigidbody body = copy.GetComponent<Rigidbody>();
            Engine.Print($"{copy.name} spawned under {parent.name}" + (body != null && !body.isKinematic ? ", falling" : ""));
            return (T)(Object)copy;
        }

        /// <summary>
        /// A component passed here fails the GameObject cast. Unity's Destroy removes just that
        /// component and leaves its object in place.
        /// </summary>
        public static void Destroy(Object obj, float t = 0) => Engine.Destroy((GameObject)obj, t);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component Copy()
        {
            var c = (Component)MemberwiseClone();
            if (c is MonoBehaviour b)
                b.started = false;
            return c;
        }
    }

    public sealed class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// OnEnable runs here only for behaviours that have already started, and only when an
        /// object is shown. Unity also calls OnEnable when a behaviour first becomes active, before
        /// Start, and calls OnDisable when an object is hidden, which this stub never does.
        /// </summary>
        public void SetActive(bool value)
        {
            if (value == active)
                return;
            active = value;
            Engine.Print(name + (value ? " shown" : " hidden"));
            // Behaviours that come back into the scene get OnEnable, as in Unity.
            if (activeInHierarchy)
                foreach (MonoBehaviour b in Engine.Behaviours().Where(b => b.started && b.gameObject.IsUnder(this)))
                    Engine.Call(b, "OnEnable");
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType) => Add((Component)Activator.CreateInstance(componentType));

        internal Component Add(Component c)
        {
            foreach (RequireComponent r in c.GetType().GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(r.type.IsInstanceOfType))
                    AddComponent(r.type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        internal bool IsUnder(GameObject root)
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t == root.transform)
                    return true;
            return false;
        }

        /// <summary>An active object of the loaded scene by its name, or null.</summary>
        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Transform : Component
    {
        /// <summary>In screen points, for a label.</summary>
        public Vector3 position;
        public Transform parent { get; private set; }
        public void SetParent(Transform p) => parent = p;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Starts this behaviour's own method of that name, private too.</summary>
        public void StartCoroutine(string methodName) => Engine.StartCoroutine(this, methodName, Engine.Named(this, methodName));
        /// <summary>
        /// Neither overload returns the Coroutine object that Unity's StartCoroutine does, so only
        /// a coroutine started by method name can later be stopped.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, null, routine);
        public void StopCoroutine(string methodName) => Engine.StopCoroutine(this, methodName);
    }

    public class Animator : Component
    {
        /// <summary>Each call starts the transition anew, from the state's start, as Unity does.</summary>
        public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration) =>
            Engine.Print($"{name} cross-fades to {stateName}");
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        bool playing;
        public AudioClip clip { get; set; }

        public void Play()
        {
            if (clip == null)
                return;
            playing = true;
            Engine.Print($"sound {clip.name} plays");
        }

        public void Stop()
        {
            if (!playing)
                return;
            playing = false;
            Engine.Print($"sound {clip.name} stops");
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1) =>
            Engine.Print($"sound {clip.name} once" + (volumeScale == 1 ? "" : " at " + volumeScale.ToString(CultureInfo.InvariantCulture)));
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Camera : Component
    {
        /// <summary>
        /// Any active object's camera counts here. Unity's Camera.main takes the first enabled
        /// camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    }

    public static class Input
    {
        /// <summary>Where the last tap was, in screen points; the player sets it.</summary>
        public static Vector3 mousePosition;
    }

    public static class Application
    {
        /// <summary>The version in Player Settings.</summary>
        public static string version { get; } = "1.0";

        public static void Quit()
        {
            Engine.Print("quit");
            Engine.Quit = true;
        }

        /// <summary>
        /// This only prints the address, whereas Unity hands it to the browser or another handler
        /// on the device.
        /// </summary>
        public static void OpenURL(string url) => Engine.Print("open URL " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print("log: " + message);
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type requiredComponent) => type = requiredComponent;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene is swapped at the end of this frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;
    }
}

namespace UnityEngine.UI
{
    public class InputField : Component
    {
        /// <summary>
        /// Setting text here raises no onValueChanged event, while Unity's InputField raises one
        /// when its text changes.
        /// </summary>
        public string text { get; set; } = "";
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData
    {
    }
}
