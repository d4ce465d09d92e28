// Stand-in for Unity: the scene and its frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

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
        coroutines.RemoveAll(coroutine => !objects.Contains(coroutine.Item1.gameObject));
        foreach (var (owner, routine) in coroutines.ToArray()) {
            if ((!(routine.Current is WaitForSeconds wait) || wait.done()) && !routine.MoveNext()) {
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
            component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(component, arguments);
        }
    }

    static void Collide() {
        var bodies = Components().OfType<Rigidbody>().Select(body => body.transform).ToArray();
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
    internal Func<bool> done;

    public WaitForSeconds(float seconds) : this(seconds, () => Time.time) { }

    protected WaitForSeconds(float seconds, Func<float> clock) {
        float until = clock() + seconds;
        done = () => clock() >= until;
    }
}

public class WaitForSecondsRealtime : WaitForSeconds
{
    public WaitForSecondsRealtime(float seconds) : base(seconds, () => Time.realtimeSinceStartup) { }
}
