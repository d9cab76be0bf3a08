// Stand-in for the Unity engine, with only what the game calls. No physics: a force changes the
// velocity at once. Time.Play plays frames.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector2(float x, float y);

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator *(Vector3 v, float d) => new(v.x * d, v.y * d, v.z * d);
}

public record struct Color(float r, float g, float b, float a);

public record struct ContactPoint2D(Vector2 point);

public record Collision2D(GameObject gameObject, ContactPoint2D[] contacts);

public record WaitForSeconds(float seconds);

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
}

public static class Time
{
    public static float time;
    static List<(IEnumerator run, float at)> routines = new();

    // Runs a coroutine on to its next yield; it goes on in the first frame that its wait is over.
    internal static void Start(IEnumerator run)
    {
        if (run.MoveNext()) routines.Add((run, time + ((run.Current as WaitForSeconds)?.seconds ?? 0)));
    }

    public static void Play(float seconds)
    {
        for (int frame = 0; frame < System.Math.Round(seconds * 60); frame++)
        {
            time += 1 / 60f;
            foreach (var r in routines.ToArray())
                if (r.at <= time && routines.Remove(r)) Start(r.run);
        }
    }
}

public class Object
{
    internal const BindingFlags members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    // The copy's references to the original's components point at its own; then it wakes in play.
    public static GameObject Instantiate(GameObject original)
    {
        var copy = new GameObject { tag = original.tag };
        copy.components = original.components.ConvertAll(c => c.Clone());
        foreach (var c in copy.components)
        {
            c.gameObject = copy;
            foreach (var f in c.GetType().GetFields(members))
                if (original.components.IndexOf(f.GetValue(c) as Component) is var i and >= 0)
                    f.SetValue(c, copy.components[i]);
        }
        copy.SendMessage("Awake");
        GameObject.inPlay.Add(copy);
        return copy;
    }

    public static void Destroy(GameObject obj) => GameObject.inPlay.Remove(obj);
}

public class GameObject : Object
{
    internal static List<GameObject> inPlay = new();
    internal List<Component> components = new();
    public string tag;

    public GameObject() => AddComponent<Transform>();
    public GameObject gameObject => this;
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

    // Delivers an engine message to each component's method of that name, private ones too.
    public void SendMessage(string methodName, params object[] value) => components.ForEach(c => Send(c, methodName, value));

    static void Send(Component c, string name, params object[] args) => c.GetType().GetMethod(name, members)?.Invoke(c, args);
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    internal Component Clone() => (Component)MemberwiseClone();
}

public class Transform : Component
{
    public Vector3 position;
    public Vector3 localScale = new(1, 1, 1);
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) => Time.Start(routine);
}

public class Rigidbody2D : Component
{
    public bool isKinematic;
    public Vector2 velocity;
    public void AddForce(Vector2 force) => velocity = new(velocity.x + force.x, velocity.y + force.y);
}

public class SpriteRenderer : Component
{
    public Sprite sprite;
    public Color color = new(1, 1, 1, 1);
}

public class Sprite { }

public class Collider2D : Component { }
