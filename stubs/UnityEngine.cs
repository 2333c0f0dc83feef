// Stand-in for the Unity engine (not rebuilt): called members and a frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute { }
public class Sprite { }
public struct Bounds { public Vector3 size; }
public struct Quaternion { public static Quaternion identity; }
public record struct Vector3(float x, float y) {
    public static Vector3 down => new(0, -1);
    public static Vector3 operator *(Vector3 v, float d) => new(v.x * d, v.y * d);
}
public record WaitForSeconds(float seconds);
public static class Random {
    /// <summary>
    /// Max is never returned here, unlike Unity's float Range, which includes it.
    /// </summary>
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
}
public static class Application { public static int targetFrameRate; }

public class GameObject {
    internal static List<GameObject> scene = new();
    internal List<Component> components = new();
    public string name, tag;
    public Transform transform;
    public bool activeSelf = true;

    public GameObject(string name = null) {
        this.name = name;
        transform = AddComponent<Transform>();
        scene.Add(this);
    }
    public T AddComponent<T>() where T : Component, new() {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    // No hierarchy: its own components will do.
    public T GetComponentInChildren<T>() => GetComponent<T>();
    /// <summary>
    /// Only sets the flag; unlike Unity, the object's behaviours still get Start and Update.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;
    /// <summary>
    /// Finds inactive objects too, unlike Unity, which returns only active ones.
    /// </summary>
    public static GameObject Find(string name) => scene.Find(o => o.name == name);
    public static GameObject FindGameObjectWithTag(string tag) => scene.Find(o => o.tag == tag);
}

public class Component {
    public GameObject gameObject;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}
public class Transform : Component { public Vector3 position; }
/// <summary>
/// Bounds is a settable field here; in Unity it is read-only, from the sprite.
/// </summary>
public class SpriteRenderer : Component { public Sprite sprite; public Bounds bounds; }

public class MonoBehaviour : Component {
    internal bool started;
    internal List<(IEnumerator routine, float wake)> routines = new();

    // To the next yield; null waits a frame.
    public void StartCoroutine(IEnumerator routine) {
        if (routine.MoveNext()) {
            routines.Add((routine, routine.Current is WaitForSeconds w ? Engine.time + w.seconds : MathF.BitIncrement(Engine.time)));
        }
    }
}

public static class Engine {
    public static float time;

    public static void RunFrame(float seconds) {
        time += seconds;
        foreach (var behaviour in GameObject.scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList()) {
            if (!behaviour.started) {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            Call(behaviour, "Update");
            foreach (var due in behaviour.routines.Where(r => time >= r.wake).ToList()) {
                behaviour.routines.Remove(due);
                behaviour.StartCoroutine(due.routine);
            }
        }
    }

    // Start and Update are private in scripts.
    static void Call(MonoBehaviour behaviour, string name) =>
        behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(behaviour, null);
}
