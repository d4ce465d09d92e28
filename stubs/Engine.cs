// Stand-in for Unity: the frame loop, time, input and saved preferences.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine;

public static class Engine
{
    public static List<GameObject> objects = new();
    internal static List<(MonoBehaviour, IEnumerator)> coroutines = new();
    static HashSet<(GameObject, GameObject)> touching = new();

    public static void Frame() {
        float step = 0.02f * Time.timeScale;
        Time.time += step;
        Time.realtimeSinceStartup += 0.02f;
        Broadcast("Start");
        Broadcast("FixedUpdate");
        foreach (var body in Components().OfType<Rigidbody>()) {
            body.transform.position += body.velocity * step;
        }
        Collide();
        Broadcast("Update");
        foreach (var (owner, routine) in coroutines.ToArray()) {
            if (!objects.Contains(owner.gameObject) || routine.Current is not WaitForSeconds { done: false } && !routine.MoveNext()) {
                coroutines.Remove((owner, routine));
            }
        }
    }

    static IEnumerable<Component> Components() => objects.ToArray().SelectMany(o => o.components);

    static void Broadcast(string message) {
        foreach (var component in Components().Where(component => component.started == (message != "Start"))) {
            component.started = true;
            Send(component, message);
        }
    }

    static void Send(Component component, string message, params object[] arguments) {
        if (objects.Contains(component.gameObject)) {
            // Only non-public instance methods are found, so a public Update or Start is never
            // called in this stub, unlike Unity, which calls them either way.
            component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(component, arguments);
        }
    }

    static void Collide() {
        var bodies = Components().OfType<Rigidbody>().Select(body => body.transform).ToArray();
        // Bodies touch when their centres are closer than the mean of their x scales, with no
        // colliders, unlike Unity.
        var now = (from a in bodies from b in bodies where a != b && (a.position - b.position).magnitude < (a.localScale.x + b.localScale.x) / 2 select (a.gameObject, b.gameObject)).ToHashSet();
        foreach (var (target, other) in now.Except(touching)) {
            foreach (var component in target.components) {
                Send(component, "OnCollisionEnter", new Collision { gameObject = other });
            }
        }
        touching = now;
    }
}

public class WaitForSeconds
{
    float until;

    public WaitForSeconds(float seconds) => until = now + seconds;

    protected virtual float now => Time.time;

    internal bool done => now >= until;
}

public class WaitForSecondsRealtime : WaitForSeconds
{
    public WaitForSecondsRealtime(float seconds) : base(seconds) { }

    protected override float now => Time.realtimeSinceStartup;
}

public static class Time
{
    public static float time, timeScale = 1, realtimeSinceStartup;
}

public static class Input
{
    public static float horizontal, vertical;
    public static bool leftClick;
    public static Vector3 mousePosition;

    public static float GetAxis(string axis) => axis == "Horizontal" ? horizontal : vertical;

    public static bool GetMouseButtonDown(int button) => button == 0 && leftClick;
}

public static class PlayerPrefs
{
    static string path;
    static Dictionary<string, int> values;

    public static void Load(string file) {
        path = file;
        values = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, int>>(File.ReadAllText(file)) : new();
    }

    public static bool HasKey(string key) => values.ContainsKey(key);

    /// <summary>
    /// A missing key throws here, unlike Unity, where GetInt returns 0.
    /// </summary>
    public static int GetInt(string key) => values[key];

    public static void SetInt(string key, int value) => values[key] = value;

    public static void Save() => File.WriteAllText(path, JsonSerializer.Serialize(values));
}
