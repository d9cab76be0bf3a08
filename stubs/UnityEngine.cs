// Stand-in for the Unity engine: only what the game calls.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector2(float x, float y);
public record struct Color(float r, float g, float b, float a);
public record struct ContactPoint2D(Vector2 point);
public record Collision2D(GameObject gameObject, ContactPoint2D[] contacts);
public record WaitForSeconds(float seconds);
public class Sprite { }
public class Collider2D : Component { }
/// <summary>
/// These are fields here, so position.X can be assigned in place; in Unity, position is a property
/// and such a line would not compile.
/// </summary>
public class Transform : Component { public System.Numerics.Vector3 position, localScale = new(1); }
public class SpriteRenderer : Component { public Sprite sprite; public Color color = new(1, 1, 1, 1); }
public class MonoBehaviour : Component { public void StartCoroutine(IEnumerator routine) => Time.Start(routine); }

public class Rigidbody2D : Component
{
    public bool isKinematic;
    public Vector2 velocity;
    /// <summary>
    /// Adds the force straight to velocity, while Unity's default mode scales it by fixedDeltaTime
    /// and divides by mass.
    /// </summary>
    public void AddForce(Vector2 force) => velocity = new(velocity.x + force.x, velocity.y + force.y);
}

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
}

public static class Time
{
    public static float deltaTime = 1 / 60f;
    static float time;
    static List<(IEnumerator run, float at)> routines = new();

    internal static void Start(IEnumerator run)
    {
        if (run.MoveNext()) routines.Add((run, time + ((run.Current as WaitForSeconds)?.seconds ?? 0)));
    }

    public static void Play(float seconds)
    {
        for (float end = time + seconds - deltaTime / 2; time < end;)
        {
            time += deltaTime;
            foreach (var r in routines.ToArray())
                if (r.at <= time && routines.Remove(r)) Start(r.run);
        }
    }
}

public class Object
{
    protected static List<GameObject> inPlay = new();

    public static GameObject Instantiate(GameObject original)
    {
        var copy = new GameObject { tag = original.tag, components = original.components.ConvertAll(c => c.Clone()) };
        foreach (var c in copy.components)
        {
            c.gameObject = copy;
            foreach (var f in c.GetType().GetFields())
                if (original.components.IndexOf(f.GetValue(c) as Component) is var i and >= 0)
                    f.SetValue(c, copy.components[i]);
        }
        copy.SendMessage("Awake");
        inPlay.Add(copy);
        return copy;
    }

    public static void Destroy(GameObject obj) => inPlay.Remove(obj);
}

public class GameObject : Object
{
    internal List<Component> components = new();
    public string tag;
    /// <summary>
    /// Not added to the in-play list, unlike Unity, where a new GameObject is in the scene and
    /// findable.
    /// </summary>
    public GameObject() => AddComponent<Transform>();
    public Transform transform => GetComponent<Transform>();
    public static GameObject[] FindGameObjectsWithTag(string tag) => inPlay.Where(g => g.tag == tag).ToArray();
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        Send(c, "Awake");
        return c;
    }

    public void SendMessage(string methodName, params object[] value) => components.ForEach(c => Send(c, methodName, value));
    static void Send(Component c, string name, params object[] args) => c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    internal Component Clone() => (Component)MemberwiseClone();
}
