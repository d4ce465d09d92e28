// Stand-in for Unity: objects and components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object
{
    public static GameObject Instantiate(GameObject original) {
        var copy = new GameObject(original.name);
        copy.components = original.components.Select(component => component.CopyTo(copy)).ToList();
        Engine.objects.Add(copy);
        return copy;
    }

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
        var copy = Instantiate(original);
        copy.transform.position = position;
        return copy;
    }

    public static void Destroy(GameObject target) => Engine.objects.Remove(target);
}

public class GameObject : Object
{
    public string name;
    public List<Component> components = new();

    public GameObject(string name) {
        this.name = name;
        AddComponent<Transform>();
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
    public Vector3 localScale = Vector3.one;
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
