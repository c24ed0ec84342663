// A plain stand-in for the Unity engine: the frame loop and the scenes, with the part that a host
// (the example, the tests) drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    // The objects that the scene holds, the keys that the player holds.
    public static readonly List<GameObject> Objects = new();
    public static readonly HashSet<KeyCode> Held = new();
    public static string Scene { get; private set; }
    public static bool HasQuit { get; internal set; }

    internal static readonly Dictionary<string, Action> scenes = new();
    internal static readonly List<(Object obj, double due)> destroys = new();
    internal static string next;
    internal static double time;
    static readonly List<(MonoBehaviour owner, IEnumerator routine, double due)> routines = new();
    static HashSet<(Collider2D, Collider2D)> contacts = new();

    // Names a scene, as the build settings do, with what builds its objects.
    public static void Register(string name, Action build) => scenes[name] = build;

    public static void Reset()
    {
        // What is left of the last game leaves with its objects, as on a scene load.
        Objects.Clear();
        Held.Clear();
        Scene = next = null;
        HasQuit = false;
    }

    // Runs the frames that the seconds take, until the game quits.
    public static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Time.deltaTime) && !HasQuit; i++)
        {
            Frame();
        }
    }

    static void Frame()
    {
        time += Time.deltaTime;
        var objects = Objects.ToList();
        var components = objects.SelectMany(o => o.components).ToList();
        foreach (var component in components.Where(c => !c.started).ToList())
        {
            component.started = true;
            Send(component, "Start");
        }
        SendAll(components, "FixedUpdate");
        Touch(objects);
        SendAll(components, "Update");
        foreach (var r in routines.ToList().Where(r => Due(r.due) || !Objects.Contains(r.owner.gameObject)))
        {
            routines.Remove(r);
            if (Objects.Contains(r.owner.gameObject))
            {
                Resume(r.owner, r.routine);
            }
        }
        SendAll(components, "LateUpdate");
        foreach (var d in destroys.Where(d => Due(d.due)).ToList())
        {
            destroys.Remove(d);
            if (d.obj is GameObject gameObject)
            {
                Objects.Remove(gameObject);
            }
            else if (d.obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
        }
        if (next != null)
        {
            Objects.RemoveAll(o => !o.kept);
            Scene = next;
            next = null;
            scenes[Scene]();
        }
    }

    // Allows for the rounding of float seconds, well under a frame.
    static bool Due(double due) => time + 1e-5 >= due;

    // Runs a coroutine to its next yield, and has it go on in the frame by which its wait has passed.
    internal static void Resume(MonoBehaviour owner, IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            routines.Add((owner, routine, time + ((routine.Current as WaitForSecondsRealtime)?.time ?? 0)));
        }
    }

    // Gives OnTriggerEnter2D to both objects of each pair of boxes that has begun to overlap.
    static void Touch(List<GameObject> objects)
    {
        var boxes = objects.Select(o => o.GetComponent<Collider2D>()).Where(b => b != null).ToList();
        HashSet<(Collider2D, Collider2D)> touching = new();
        for (int i = 0; i < boxes.Count; i++)
        {
            for (int j = i + 1; j < boxes.Count; j++)
            {
                if (boxes[i].Overlaps(boxes[j]) && touching.Add((boxes[i], boxes[j])) && !contacts.Contains((boxes[i], boxes[j])))
                {
                    SendAll(boxes[i].gameObject.components.ToList(), "OnTriggerEnter2D", boxes[j]);
                    SendAll(boxes[j].gameObject.components.ToList(), "OnTriggerEnter2D", boxes[i]);
                }
            }
        }
        contacts = touching;
    }

    static void SendAll(List<Component> components, string message, params object[] args)
    {
        foreach (var component in components)
        {
            Send(component, message, args);
        }
    }

    // Calls a script's message by name, private or not, as the engine does.
    internal static void Send(Component component, string message, params object[] args)
    {
        var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        component.GetType().GetMethod(message, flags)?.Invoke(component, args);
    }
}
