// Stand-in for the Unity engine (UnityEngine, with Social and UnityEngine.SocialPlatforms) and for the part of
// its frame loop that the example host calls (Engine). Plain objects, components, coroutines and a 2-D physics
// step, with only the members that src/ and example/ call; nothing is drawn and no sound is heard: sounds print.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {

public struct Vector2 {
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 a, float f) => new Vector2(a.x * f, a.y * f);
}

public struct Vector3 {
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
}

public class GameObject {
    public string name, tag = "Untagged";
    public readonly Transform transform;
    internal readonly List<Component> components = new List<Component>();
    bool active = true;

    public GameObject(string name) {
        this.name = name;
        transform = new Transform { gameObject = this };
        Engine.objects.Add(this);
    }

    public bool activeSelf => active;
    public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
    public void SetActive(bool value) { active = value; }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T[] GetComponents<T>() => components.OfType<T>().ToArray();
    public T AddComponent<T>() where T : Component, new() {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    // Calls the method on every script of this object, private ones too, with the value if it takes one.
    public void SendMessage(string methodName, object value = null) {
        // A method that no script has is skipped without a word; Unity's SendMessage logs an error
        // then unless told not to.
        foreach (var behaviour in GetComponents<MonoBehaviour>()) Engine.Call(behaviour, methodName, value);
    }

    public static GameObject Find(string name) => Engine.Active().FirstOrDefault(o => o.name == name);
    public static GameObject FindWithTag(string tag) => Engine.Active().FirstOrDefault(o => o.tag == tag);
    public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active().Where(o => o.tag == tag).ToArray();
}

public class Component {
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public T[] GetComponents<T>() => gameObject.GetComponents<T>();
    public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
    public Collider2D collider2D => GetComponent<Collider2D>();
    public AudioSource audio => GetComponent<AudioSource>();
}

public class Behaviour : Component {
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
    readonly List<(IEnumerator routine, double resumeAt)> routines = new List<(IEnumerator, double)>();

    public void StartCoroutine(string methodName) => Resume((IEnumerator)Engine.Call(this, methodName, null));

    // Runs the routine to its next yield; WaitForSeconds waits that much game time, anything else one frame.
    void Resume(IEnumerator routine) {
        if (routine.MoveNext())
            routines.Add((routine, Engine.time + ((routine.Current as WaitForSeconds)?.seconds ?? Time.deltaTime) - 1e-4));
    }

    internal void RunCoroutines() {
        foreach (var due in routines.Where(r => r.resumeAt <= Engine.time).ToList()) {
            routines.Remove(due);
            Resume(due.routine);
        }
    }

    public static void print(object message) => Console.WriteLine(message);
}

public class Transform : Component, IEnumerable {
    public Vector3 localPosition, eulerAngles;
    Transform parentTransform;
    readonly List<Transform> children = new List<Transform>();

    public Vector3 position {
        get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
        set => localPosition = value - (parentTransform?.position ?? new Vector3());
    }

    // A new parent keeps the object where it is in the world, as Unity's does.
    public Transform parent {
        get => parentTransform;
        set {
            var world = position;
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
            position = world;
        }
    }

    // Finds a child by name, or by a path of names joined with '/', active or not.
    public Transform Find(string path) {
        var found = this;
        foreach (var name in path.Split('/')) found = found?.children.FirstOrDefault(c => c.gameObject.name == name);
        return found;
    }

    public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

    public void Translate(float x, float y, float z) => localPosition += new Vector3(x, y, z);
}

public class Rigidbody2D : Component {
    public Vector2 velocity;
    public float angularVelocity;
    public float gravityScale = 1;
    public bool fixedAngle;

    // A force over one fixed step on a mass of 1.
    public void AddForce(Vector2 force) => velocity += force * Time.deltaTime;

    // The fixed step: gravity, then the move; a body falling onto a solid box stops on its top.
    internal void Step() {
        velocity += new Vector2(0, -9.81f * gravityScale) * Time.deltaTime;
        Vector3 next = transform.localPosition + (Vector3)(velocity * Time.deltaTime);
        foreach (var box in Engine.Active().Select(o => o.GetComponent<BoxCollider2D>()).ToList()) {
            if (box == null || !box.enabled || box.isTrigger || box.rigidbody2D != null) continue;
            var centre = box.transform.localPosition;
            float top = centre.y + box.size.y / 2;
            if (velocity.y <= 0 && next.y < top && Math.Abs(next.x - centre.x) <= box.size.x / 2) {
                next.y = top;
                velocity = new Vector2(0, 0);
            }
        }
        transform.localPosition = next;
        if (!fixedAngle) transform.eulerAngles += new Vector3(0, 0, angularVelocity * Time.deltaTime);
    }
}

public class Collider2D : Behaviour {
    public bool isTrigger;
}

public class CircleCollider2D : Collider2D { }

public class BoxCollider2D : Collider2D {
    public Vector2 size;
}

public class Collision2D { }

public class AudioClip {
    public string name;
}

public class AudioSource : Behaviour {
    public AudioClip clip;
    public void Play() => Console.WriteLine("music: " + clip.name);
    public void PlayOneShot(AudioClip sound) => Console.WriteLine("sound: " + sound.name);
}

public static class AudioListener {
    public static float volume = 1;
}

public class ParticleSystem : Component {
    public void Play() => Console.WriteLine(gameObject.name + " sparkles");
    public void Stop() => Console.WriteLine(gameObject.name + " stops sparkling");
}

public enum KeyCode { Escape = 27 }

// The host sets the mouse button and the key for one frame.
public static class Input {
    public static bool mouseButton;
    public static KeyCode? key;
    public static bool GetMouseButton(int button) => button == 0 && mouseButton;
    public static bool GetKeyDown(KeyCode keyCode) => key == keyCode;
}

public static class Time {
    /// <summary>
    /// This is fixed at 0.02 for every frame, 50 frames a second; in Unity it is the measured time
    /// of the last frame.
    /// </summary>
    public static float deltaTime = 0.02f;
}

public static class Random {
    /// <summary>
    /// Seed 1 gives the same draws on every run and after Clear; Unity seeds its generator anew at
    /// each start.
    /// </summary>
    internal static System.Random generator = new System.Random(1);
    public static int Range(int min, int max) => generator.Next(min, max);
}

public static class Debug {
    public static void Log(object message) => Console.WriteLine(message);
}

// Kept in a plain file of key=value lines, written at each change, so values survive a restart.
public static class PlayerPrefs {
    public static string path = "playerprefs.txt";
    internal static Dictionary<string, string> values;

    static Dictionary<string, string> Values => values ??= File.Exists(path)
        ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
        : new Dictionary<string, string>();

    static string Get(string key) => Values.TryGetValue(key, out var value) ? value : null;

    static void Set(string key, string value) {
        Values[key] = value;
        // Unity writes prefs to disk on quit or PlayerPrefs.Save, not at each set.
        File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
    }

    public static int GetInt(string key, int defaultValue = 0) => Get(key) is string v ? int.Parse(v) : defaultValue;
    public static float GetFloat(string key, float defaultValue = 0) =>
        Get(key) is string v ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
    public static string GetString(string key, string defaultValue = "") => Get(key) ?? defaultValue;
    public static void SetInt(string key, int value) => Set(key, value.ToString());
    public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
    public static void SetString(string key, string value) => Set(key, value);
}

// There is no browser here: an opened address is printed.
public static class Application {
    public static void Quit() {
        Console.WriteLine("the game quits");
        Engine.quit = true;
    }
    public static void OpenURL(string url) => Console.WriteLine("open " + url);
}

public class WaitForSeconds {
    internal readonly float seconds;
    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public class HideInInspector : Attribute { }

public static class Social {
    public static ISocialPlatform Active = new Local();
    public static ILocalUser localUser => Active.localUser;
    public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);

    // Unity's own platform while no plug-in is active: nobody is signed in to it.
    internal class Local : ISocialPlatform, ILocalUser {
        public ILocalUser localUser => this;
        public bool authenticated => false;
        public void Authenticate(Action<bool> callback) => callback(false);
        public void ReportScore(long score, string board, Action<bool> callback) => callback(false);
    }
}

// Unity's frame loop, the part that the host calls.
public static class Engine {
    internal static readonly List<GameObject> objects = new List<GameObject>();
    internal static double time;
    public static bool quit;

    internal static IEnumerable<GameObject> Active() => objects.Where(o => o.activeInHierarchy);

    // Calls a method by name, private ones too; null when the object has none.
    public static object Call(object target, string methodName, object value) {
        var method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        return method?.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
    }

    static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();

    static void Each(Action<MonoBehaviour> action) {
        foreach (var behaviour in Behaviours())
            if (behaviour.enabled && behaviour.gameObject.activeInHierarchy) action(behaviour);
    }

    // Loading the scene: Awake on every behaviour, then Start before any Update.
    public static void Load() {
        var all = Behaviours();
        // These calls reach behaviours on inactive objects and disabled scripts too; Unity skips
        // inactive objects, and Start waits until the script is enabled.
        foreach (var behaviour in all) Call(behaviour, "Awake", null);
        foreach (var behaviour in all) Call(behaviour, "Start", null);
    }

    public static void Frame() {
        time += Time.deltaTime;
        // Here Update comes before FixedUpdate and the physics step, each once a frame; in Unity
        // the fixed steps run first, at their own rate.
        Each(b => Call(b, "Update", null));
        Each(b => Call(b, "FixedUpdate", null));
        foreach (var body in Active().Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null).ToList()) body.Step();
        Each(b => b.RunCoroutines());
        Input.mouseButton = false;
        Input.key = null;
    }

    // Forgets the loaded objects and all that a run has set, as a new start of the game would.
    public static void Clear() {
        objects.Clear();
        time = 0;
        quit = false;
        Input.mouseButton = false;
        Input.key = null;
        Random.generator = new System.Random(1);
        Social.Active = new Social.Local();
        PlayerPrefs.values = null;
    }
}
}

namespace UnityEngine.SocialPlatforms {
public interface ISocialPlatform {
    ILocalUser localUser { get; }
    void ReportScore(long score, string board, Action<bool> callback);
}

public interface ILocalUser {
    bool authenticated { get; }
    void Authenticate(Action<bool> callback);
}
}
