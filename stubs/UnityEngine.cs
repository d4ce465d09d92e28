// Stand-in for Unity: objects, components, vectors and randomness.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object
{
    public static GameObject Instantiate(GameObject original) => Instantiate(original, original.transform.position, Quaternion.identity);

    /// <summary>
    /// The rotation is ignored here. Components are shallow copies, so reference fields still point
    /// at the original's objects, unlike Unity, which remaps references inside the copied object.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
        var copy = new GameObject(original.name);
        copy.components = original.components.Select(component => component.CopyTo(copy)).ToList();
        copy.transform.position = position;
        return copy;
    }

    /// <summary>
    /// Removal is immediate here, while Unity destroys the object after the current frame's update.
    /// </summary>
    public static void Destroy(GameObject target) => Engine.objects.Remove(target);
}

public class GameObject : Object
{
    public string name;
    public List<Component> components = new();

    public GameObject(string name) {
        this.name = name;
        AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public Transform transform => GetComponent<Transform>();

    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new() {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    internal bool started;

    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    internal Component CopyTo(GameObject owner) {
        var copy = (Component)MemberwiseClone();
        copy.gameObject = owner;
        copy.started = false;
        return copy;
    }
}

public class Transform : Component
{
    public Vector3 position;
    public Vector3 localScale;
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) => Engine.coroutines.Add((this, routine));

    public void StopCoroutine(IEnumerator routine) => Engine.coroutines.Remove((this, routine));
}

public class Rigidbody : Component
{
    public Vector3 velocity, angularVelocity;
}

public class Camera : Component
{
    public static Camera main => GameObject.Find("Main Camera").GetComponent<Camera>();

    /// <summary>
    /// Only adds the camera position, unlike Unity, which projects screen pixels through the
    /// camera.
    /// </summary>
    public Vector3 ScreenToWorldPoint(Vector3 point) => transform.position + point;
}

public class Collision
{
    public GameObject gameObject;
}

public class HeaderAttribute : Attribute
{
    public HeaderAttribute(string header) { }
}

public class RequireComponentAttribute : Attribute
{
    public RequireComponentAttribute(Type type) { }
}

public struct Vector3
{
    public static Vector3 one = new(1, 1, 1);
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

    public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;

    public void Normalize() => this = normalized;

    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);

    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;

    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
}

public struct Quaternion
{
    public static Quaternion identity;
}

public static class Random
{
    static System.Random random = new();

    public static Vector3 insideUnitCircle => Inside(false);

    public static Vector3 onUnitSphere => Inside(true).normalized;

    public static int Range(int min, int max) => random.Next(min, max);

    static Vector3 Inside(bool sphere) {
        var point = new Vector3(Value(), Value(), sphere ? Value() : 0);
        return point.magnitude > 1 ? Inside(sphere) : point;
    }

    static float Value() => random.NextSingle() * 2 - 1;
}
