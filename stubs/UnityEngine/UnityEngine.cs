// Stands in for the Unity engine, which cannot run here: what the scripts and the example call, under Unity's names.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
}

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y) { this.x = x; this.y = y; }

    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
}

public class SerializeField : Attribute { }

public class Sprite { public string name; }

public class GameObject
{
    public string name, tag = "Untagged";
    private readonly List<Component> components = new List<Component>();

    public GameObject(string name) { this.name = name; AddComponent<Transform>(); }

    public Transform transform => GetComponent<Transform>();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => (T)(object)components.Find(c => c is T);

    public bool CompareTag(string tag) => this.tag == tag;

    // An exception is written out and play goes on, as in Unity's console.
    public void SendMessage(string methodName, object value = null)
    {
        // A component that lacks the method is passed over silently here. Unity's SendMessage, by
        // default, reports an error when no component on the object has a method of that name.
        foreach (var component in components.ToArray())
        {
            var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.Log($"{e.InnerException.GetType().Name}: {e.InnerException.Message}");
            }
        }
    }
}

public class Component
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }

public class Collider2D : Component { }

public class Transform : Component
{
    public Vector3 position, localScale = new Vector3(1, 1, 1);
}

public class SpriteRenderer : Component
{
    public Sprite sprite;
    public bool flipX;
    public int sortingOrder;
}

public class Animator : Component
{
    private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

    public void SetBool(string name, bool value) => bools[name] = value;
    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}

public static class Time
{
    public static float deltaTime;
}

public static class Input
{
    public static float horizontalAxis;
    public static int mouseButtonDown = -1;

    public static float GetAxisRaw(string axisName) => axisName == "Horizontal" ? horizontalAxis : 0;
    public static bool GetMouseButtonDown(int button) => button == mouseButtonDown;
}

public static class Random
{
    private static readonly System.Random random = new System.Random();

    public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}
