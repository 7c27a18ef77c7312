// A plain stand-in for the Unity engine, which these machines lack: a scene, a frame loop sending
// messages by name, and box physics with no gravity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class SerializeFieldAttribute : Attribute { }

public record struct Vector2(float x, float y)
{
    public static Vector2 operator *(Vector2 v, float f) => new(v.x * f, v.y * f);
    public override string ToString() => $"({x:F2}, {y:F2})";
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
    {
        t = Math.Clamp(t, 0, 1);
        return new(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
    }
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct LayerMask { public int value; }

/// <summary>
/// deltaTime is always 0.02 here, unlike Unity, where it is the length of the frame just run.
/// </summary>
public static class Time { public static float deltaTime => 0.02f; }

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class Application
{
    public static bool quitCalled;
    /// <summary>
    /// Quit only sets a flag that the start's read loop checks, unlike Unity, which closes the
    /// running player.
    /// </summary>
    public static void Quit() => quitCalled = true;
}

public class Object { public static void Destroy(GameObject obj) => Engine.Doomed.Add(obj); }

public class GameObject
{
    internal readonly List<Component> Components = new();
    public string name, tag;
    public int layer;
    public readonly Transform transform = new();

    public GameObject(string name) { this.name = name; Engine.Objects.Add(this); }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        Components.Add(component);
        // Awake, OnEnable and Start wait for the next Engine.Frame here, whereas Unity runs Awake
        // and OnEnable inside AddComponent.
        Engine.Fresh.Add(component);
        return component;
    }

    public T GetComponent<T>() => Components.OfType<T>().FirstOrDefault();
    public bool CompareTag(string tag) => this.tag == tag;
    public static GameObject Find(string name) => Engine.Objects.Find(o => o.name == name);
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }

public class Transform { public Vector3 position; }

/// <summary>
/// Bodies pass through solid colliders here, unlike Unity's dynamic bodies, which are stopped by
/// them.
/// </summary>
public class Rigidbody2D : Component { public Vector2 velocity; }

/// <summary>An axis-aligned box centred on its object.</summary>
public class Collider2D : Component
{
    public bool isTrigger;
    public Vector2 size;

    public bool IsTouchingLayers(LayerMask mask) =>
        Engine.All<Collider2D>().Any(c => (mask.value >> c.gameObject.layer & 1) == 1 && Overlaps(c));

    internal bool Overlaps(Collider2D c) => c != this
        && Math.Abs(transform.position.x - c.transform.position.x) < (size.x + c.size.x) / 2
        && Math.Abs(transform.position.y - c.transform.position.y) < (size.y + c.size.y) / 2;
}

/// <summary>The host: the scene, its frame loop and the fields a scene file sets.</summary>
public static class Engine
{
    private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    internal static readonly List<GameObject> Objects = new(), Doomed = new();
    internal static readonly List<Component> Fresh = new();
    private static List<(Collider2D, Collider2D)> _touching = new();

    /// <summary>Empties the scene and the input state.</summary>
    public static void Reset()
    {
        Objects.Clear();
        Fresh.Clear();
        _touching.Clear();
        Application.quitCalled = false;
        InputSystem.InputAction.Reset();
    }

    public static T Set<T>(this T component, string field, object value) where T : Component
    {
        typeof(T).GetField(field, Members).SetValue(component, value);
        return component;
    }

    public static void Frame()
    {
        var woken = Fresh.ToList();
        Fresh.Clear();
        Send(woken, "Awake");
        Send(woken, "OnEnable");
        Send(woken, "Start");
        Send(All<Component>(), "FixedUpdate");
        foreach (var body in All<Rigidbody2D>())
        {
            var (p, step) = (body.transform.position, body.velocity * Time.deltaTime);
            body.transform.position = new(p.x + step.x, p.y + step.y, p.z);
        }
        var colliders = All<Collider2D>();
        var touching = colliders.SelectMany(a => colliders.Where(b => (a.isTrigger || b.isTrigger) && a.Overlaps(b)), (a, b) => (a, b)).ToList();
        foreach (var (a, b) in touching)
            Send(a.gameObject.Components, _touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D", b);
        foreach (var (a, b) in _touching.Except(touching)) Send(a.gameObject.Components, "OnTriggerExit2D", b);
        _touching = touching;
        Send(All<Component>(), "Update");
        Send(All<Component>(), "LateUpdate");
        Objects.RemoveAll(Doomed.Contains);
        Doomed.Clear();
    }

    internal static List<T> All<T>() => Objects.SelectMany(o => o.Components.OfType<T>()).ToList();

    private static void Send(List<Component> to, string message, params object[] args)
    {
        foreach (var c in to.ToList()) c.GetType().GetMethod(message, Members)?.Invoke(c, args);
    }
}
