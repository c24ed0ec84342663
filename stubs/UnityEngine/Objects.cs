// A plain stand-in for the Unity engine: the objects of a scene and their components, with only
// what the game's scripts and their host call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object
{
    // A GameObject leaves the scene, a component its object, at the end of the frame by which
    // t seconds have passed.
    public static void Destroy(Object obj, float t = 0) => Engine.destroys.Add((obj, Engine.time + t));

    // Copies a prefab, with copies of its components, into the scene at the position given.
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
        copy.transform.position = position;
        copy.transform.localScale = original.transform.localScale;
        foreach (var component in original.components.Where(c => !(c is Transform)))
        {
            copy.Add(component.Copy());
        }
        return copy;
    }

    public static void DontDestroyOnLoad(GameObject target) => target.kept = true;
}

public class GameObject : Object
{
    public string name;
    public string tag;
    public readonly Transform transform;
    internal readonly List<Component> components = new();
    internal bool kept;

    public GameObject(string name)
    {
        this.name = name;
        transform = Add(new Transform());
        Engine.Objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new() => Add(new T());

    internal T Add<T>(T component) where T : Component
    {
        component.gameObject = this;
        components.Add(component);
        Engine.Send(component, "Awake");
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public static GameObject Find(string name) => Engine.Objects.Find(o => o.name == name);

    public static GameObject FindGameObjectWithTag(string tag) => Engine.Objects.Find(o => o.tag == tag);
}

public class Component : Object
{
    internal bool started;
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    // There is no hierarchy, so the object's own component is the one found.
    public T GetComponentInParent<T>() => GetComponent<T>();

    internal Component Copy() => (Component)MemberwiseClone();
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
}

public class Transform : Component
{
    public Vector3 position;
    public Vector3 localScale = new Vector3(1, 1, 1);

    public void Translate(Vector3 translation) => position = new Vector3(position.x + translation.x, position.y + translation.y, position.z + translation.z);
}
