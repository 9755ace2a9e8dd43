// A plain stand-in for the Unity engine, which can't run here: only the members the game's
// scripts and the example host call, and Engine, the loop the host drives in Unity's place.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute { }

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);

    public static Vector3 MoveTowards(Vector3 from, Vector3 to, float maxDistance)
    {
        Vector3 d = to - from;
        float k = maxDistance / (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        return k >= 1 ? to : new(from.x + d.x * k, from.y + d.y * k, from.z + d.z * k);
    }
}

public struct Quaternion { public static Quaternion identity; }

public class Object
{
    public string name { get; set; }

    public static void Destroy(Object obj)
    {
        // Takes a game object out at once and ignores anything else; Unity also destroys
        // components, and it waits until the current Update loop ends.
        if (obj is not GameObject go) return;
        go.transform.SetParent(null);
        go.Remove();
    }

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        // The copy keeps the name without a (Clone) suffix and gets no Awake or Start, both of
        // which Unity sends.
        GameObject copy = original.Copy(null);
        copy.transform.position = position;
        return copy;
    }
}

public class GameObject : Object
{
    internal static List<GameObject> scene = new();
    readonly List<Component> components = new();
    public string tag = "Untagged";
    public bool activeSelf { get; private set; } = true;
    public Transform transform { get; }

    public GameObject(string name = "GameObject")
    {
        this.name = name;
        transform = AddComponent<Transform>();
        scene.Add(this);
    }

    public void SetActive(bool value) => activeSelf = value;

    public Component AddComponent(Type type)
    {
        var component = (Component)Activator.CreateInstance(type);
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
    /// <summary>
    /// Hidden objects are found too; Unity returns only active ones and throws for an undefined
    /// tag.
    /// </summary>
    public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(o => o.tag == tag).ToArray();

    // Calls the named method, private ones too, on each of this object's scripts that has it.
    public void SendMessage(string methodName, object value = null)
    {
        foreach (Component c in components.ToList())
        {
            MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    internal void Remove()
    {
        scene.Remove(this);
        foreach (Transform child in transform) child.gameObject.Remove();
    }

    internal GameObject Copy(Transform parent)
    {
        var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
        copy.transform.position = transform.position;
        copy.transform.SetParent(parent);
        foreach (Component c in components.Where(c => c is not Transform))
        {
            Component k = c.Clone();
            k.gameObject = copy;
            copy.components.Add(k);
        }
        foreach (Transform child in transform) child.gameObject.Copy(copy.transform);
        return copy;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    internal Component Clone() => (Component)MemberwiseClone();
}

public class Transform : Component, IEnumerable
{
    Vector3 _position;
    readonly List<Transform> children = new();
    public Transform parent { get; private set; }

    // Moving a transform moves its children with it.
    public Vector3 position
    {
        get => _position;
        set
        {
            foreach (Transform child in children) child.position += value - _position;
            _position = value;
        }
    }

    public Transform GetChild(int index) => children[index];
    public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

    public void SetParent(Transform newParent)
    {
        parent?.children.Remove(this);
        parent = newParent;
        newParent?.children.Add(this);
    }
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);
}

public class Collider : Component { public bool enabled = true; }
public class BoxCollider : Collider { }

public class Collision { public GameObject gameObject; }

public enum RigidbodyConstraints { FreezePositionY = 4, FreezeAll = 126 }

public class Rigidbody : Component
{
    public Vector3 velocity;
    public RigidbodyConstraints constraints;
}

public class WaitForSeconds
{
    public readonly float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class WaitForFixedUpdate { }

public static class Time { public static float deltaTime = 0.02f; }

public static class Input
{
    // Set by the host for one frame.
    public static bool tap;
    public static bool GetMouseButtonDown(int button) => button == 0 && tap;
}

public enum RuntimePlatform { OSXEditor, WindowsEditor, Android }

public static class Application
{
    public static RuntimePlatform platform = RuntimePlatform.Android;
    public static int targetFrameRate;
    public static void OpenURL(string url) => Console.WriteLine($"open {url}");
}

public class Camera : Component
{
    public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault()?.GetComponent<Camera>();
}

public static class PlayerPrefs
{
    static readonly Dictionary<string, string> store = new();
    public static string GetString(string key) => store.GetValueOrDefault(key, "");
    public static void SetString(string key, string value) => store[key] = value;
    /// <summary>
    /// Does nothing, and the values last only for the process; Unity writes them to disk.
    /// </summary>
    public static void Save() { }
    public static void DeleteAll() => store.Clear();
}

public class AudioClip : Object { }

public class AudioSource : Component
{
    public float volume = 1f;
    public void PlayOneShot(AudioClip clip) => Console.WriteLine($"sound {clip.name}");
}

// The phone's Java bridge: prints each call. No other app is installed.
public class AndroidJavaObject : IDisposable
{
    readonly string name;
    public AndroidJavaObject(string className) => name = className;
    public T Call<T>(string method, params object[] args) => Answer<T>($"{method}({string.Join(", ", args)})");
    public void Call(string method, params object[] args) => Answer<object>($"{method}({string.Join(", ", args)})");
    public T Get<T>(string field) => Answer<T>(field);
    public T GetStatic<T>(string field) => Answer<T>(field);
    public override string ToString() => name;
    public void Dispose() { }

    T Answer<T>(string member)
    {
        Console.WriteLine($"java {name}.{member}");
        if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(member);
        return typeof(T) == typeof(string) ? (T)(object)$"{name}.{member}" : default;
    }
}

public class AndroidJavaClass : AndroidJavaObject
{
    public AndroidJavaClass(string className) : base(className) { }
}

public static class Engine
{
    static readonly List<(IEnumerator routine, double wake)> waiting = new();
    static double time;

    public static void NewScene()
    {
        GameObject.scene.Clear();
        waiting.Clear();
        time = 0;
    }

    // Takes an object and its children out of play, to be used as a prefab.
    public static GameObject Prefab(GameObject root)
    {
        root.Remove();
        return root;
    }

    public static void StartScene()
    {
        Send("Awake", false);
        Send("Start", false);
    }

    // One frame: fixed steps (FixedUpdate, physics, coroutines), Update, LateUpdate.
    public static void Step(int fixedSteps = 1)
    {
        for (; fixedSteps > 0; fixedSteps--) FixedStep();
        Send("Update", true);
        Send("LateUpdate", true);
        Input.tap = false;
    }

    static void FixedStep()
    {
        Send("FixedUpdate", true);
        foreach (Rigidbody body in GameObject.scene.Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null))
        {
            if ((body.constraints & RigidbodyConstraints.FreezePositionY) != 0) continue;
            // Only gravity on y moves a body and nothing collides, unlike Unity's physics.
            body.velocity.y -= 9.81f * Time.deltaTime;
            body.transform.position += new Vector3(0, body.velocity.y * Time.deltaTime, 0);
        }
        time += Time.deltaTime;
        foreach (var w in waiting.ToList().Where(w => time >= w.wake))
        {
            waiting.Remove(w);
            Run(w.routine);
        }
    }

    internal static void Run(IEnumerator routine)
    {
        // Any yield but WaitForSeconds, null included, resumes at the next fixed step; Unity
        // resumes null after the next Update.
        if (routine.MoveNext()) waiting.Add((routine, routine.Current is WaitForSeconds w ? time + w.seconds : time));
    }

    static void Send(string message, bool activeOnly)
    {
        // Awake and Start reach hidden objects too, and a hidden parent doesn't stop its
        // children's Update; Unity skips both cases.
        foreach (GameObject o in GameObject.scene.ToList())
            if (!activeOnly || o.activeSelf) o.SendMessage(message);
    }
}
