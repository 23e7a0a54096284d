// A plain stand-in for the Unity engine: only what src/ and Game/Program.cs use, in simulated time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2(float x, float y)
{
    public float x = x, y = y;
    public static Vector2 zero => new();
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public struct Vector3(float x, float y, float z) { public float x = x, y = y, z = z; }
public struct Color { public static Color yellow; }
public class AudioClip { public string name; }
public class Texture { }
public class Collision2D { }
public class WaitForSeconds(float seconds) { public int frames = (int)Math.Round(seconds / Application.step); }

public class GameObject
{
    public static List<GameObject> scene = new();
    public string name;
    internal List<Component> components = new();
    public GameObject(string name) { this.name = name; AddComponent<Transform>(); scene.Add(this); }
    public Transform transform => GetComponent<Transform>();
    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject Find(string name) => scene.Find(o => o.name == name);
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public Rigidbody2D rigidbody2D => gameObject.GetComponent<Rigidbody2D>();
    public AudioSource audio => gameObject.GetComponent<AudioSource>();
    public static GameObject Instantiate(GameObject original)
    {
        var clone = new GameObject(original.name);
        clone.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
        clone.components.ForEach(c => c.gameObject = clone);
        return clone;
    }
}

public class Transform : Component { public Vector3 position; }
public class BoxCollider2D : Component
{
    public Vector2 offset, size = new(1, 1);
    internal RectangleF box => new(transform.position.x + offset.x - size.x / 2, transform.position.y + offset.y - size.y / 2, size.x, size.y);
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public float gravityScale = 1;
    public void AddForce(Vector2 force) { velocity.x += force.x * Application.step; velocity.y += force.y * Application.step; }
}

public class AudioSource : Component
{
    public AudioClip clip;
    public void Play() => PlayOneShot(clip);
    /// <summary>
    /// Prints the clip's name to the console instead of playing any audio, as Unity would.
    /// </summary>
    public void PlayOneShot(AudioClip clip) => Console.WriteLine(clip.name);
}

public class MonoBehaviour : Component
{
    internal bool started;
    internal void Send(string message, params object[] args) =>
        GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    public void InvokeRepeating(string method, float time, float repeatRate)
    {
        StartCoroutine(Repeat());
        IEnumerator Repeat() { for (var wait = time; ; wait = repeatRate) { yield return new WaitForSeconds(wait); Send(method); } }
    }
    public void StartCoroutine(IEnumerator routine) => Application.Resume(routine);
}

public class Camera
{
    public static Camera main = new();
    // Orthographic, half-height 5, on a 4:3 screen
    public Vector3 WorldToScreenPoint(Vector3 p) => new((p.x + 20 / 3f) * Screen.height / 10, (p.y + 5) * Screen.height / 10, p.z);
}

public static class Screen { public static int height = 600; }

public static class Input
{
    // A key pressed since the last frame went down and up.
    public static HashSet<string> keys = new();
    public static bool GetKeyDown(string name) => keys.Contains(name);
    /// <summary>
    /// Gives the same answer as GetKeyDown, so a key in the set counts as released in the very
    /// frame it went down; Unity reports a release only on the frame the key comes up.
    /// </summary>
    public static bool GetKeyUp(string name) => keys.Contains(name);
    public static bool GetMouseButtonDown(int button) => keys.Contains("mouse " + button);
}

public static class GUI { public static Color color; }
public static class GUILayout { internal static List<string> labels = new(); public static void Label(string text) => labels.Add(text); }
public static class Random { public static float value => System.Random.Shared.NextSingle(); }

public static class PlayerPrefs
{
    const string file = "PlayerPrefs.txt";
    static Dictionary<string, int> values = File.Exists(file) ? File.ReadLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new();
    public static int GetInt(string key) => values.GetValueOrDefault(key);
    public static void SetInt(string key, int value) => values[key] = value;
    public static void Save() => File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
}

public static class Application
{
    internal const float step = 0.02f;
    static int frame;
    static bool loading;
    static string hud;
    static Dictionary<IEnumerator, int> waits = new();
    static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new();
    public static int loadedLevel;
    public static bool isPlaying = true;
    public static Action level;

    internal static void Resume(IEnumerator routine)
    {
        if (routine.MoveNext()) waits[routine] = frame + ((WaitForSeconds)routine.Current).frames;
        else waits.Remove(routine);
    }

    /// <summary>
    /// The index is ignored: the next Frame clears the scene and reruns the level action, whereas
    /// Unity loads the scene built under that index.
    /// </summary>
    public static void LoadLevel(int index) => loading = true;
    public static void Quit() { PlayerPrefs.Save(); isPlaying = false; }

    public static void Frame()
    {
        if (loading) { loading = false; GameObject.scene.Clear(); waits.Clear(); touching.Clear(); hud = null; level(); }
        frame++;
        var components = GameObject.scene.SelectMany(o => o.components).ToArray();
        foreach (var body in components.OfType<Rigidbody2D>())
        {
            body.velocity.y -= 9.81f * body.gravityScale * step;
            body.transform.position.x += body.velocity.x * step;
            body.transform.position.y += body.velocity.y * step;
        }
        var behaviours = components.OfType<MonoBehaviour>().ToArray();
        // Overlapping boxes only raise OnCollisionEnter2D with an empty Collision2D; no contact
        // response pushes the bodies apart, unlike Unity's physics.
        foreach (var p in components.OfType<BoxCollider2D>())
            foreach (var q in components.OfType<BoxCollider2D>().Where(q => q.gameObject != p.gameObject))
                if (!p.box.IntersectsWith(q.box)) touching.Remove((p, q));
                else if (touching.Add((p, q))) foreach (var b in behaviours.Where(b => b.gameObject == p.gameObject)) b.Send("OnCollisionEnter2D", new Collision2D());
        foreach (var b in behaviours.Where(b => !b.started)) { b.started = true; b.Send("Start"); }
        foreach (var b in behaviours) b.Send("Update");
        foreach (var w in waits.Where(w => w.Value <= frame).ToArray()) Resume(w.Key);
        GUILayout.labels.Clear();
        foreach (var b in behaviours) b.Send("OnGUI");
        var text = string.Join("\n", GUILayout.labels);
        if (text != hud) Console.WriteLine(hud = text);
        Input.keys.Clear();
    }
}
