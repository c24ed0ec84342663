// A plain stand-in for the Unity engine: the built-in components that the game's scripts call.
// Nothing is drawn and nothing is heard; a sound that starts or stops is printed.
using System;

namespace UnityEngine;

// An orthographic camera.
public class Camera : Component
{
    public float orthographicSize;

    public Vector3 ScreenToWorldPoint(Vector3 position)
    {
        float height = orthographicSize;
        float width = height * Screen.width / Screen.height;
        Vector3 centre = transform.position;
        return new Vector3(centre.x + (position.x / Screen.width * 2 - 1) * width,
            centre.y + (position.y / Screen.height * 2 - 1) * height, centre.z + position.z);
    }
}

// Its sprite is a blank placeholder of the size that the scene gives.
public class SpriteRenderer : Component
{
    public Color color = Color.white;
    public Vector2 size;
    public Bounds bounds => new(new Vector3(size.x / 2, size.y / 2, 0));
}

public record struct Bounds(Vector3 extents);

// A box of the size that the scene gives, centred on its transform's position.
public class Collider2D : Component
{
    public Vector2 size;

    internal bool Overlaps(Collider2D other)
    {
        Vector3 a = transform.position, b = other.transform.position;
        return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
    }
}

public class AudioSource : Component
{
    public float volume = 1;
    public float time;
    public bool isPlaying { get; private set; }

    public void Play()
    {
        isPlaying = true;
        time = 0;
        Console.WriteLine(gameObject.name + ": playing");
    }

    public void Stop()
    {
        isPlaying = false;
        Console.WriteLine(gameObject.name + ": stopped");
    }

    void Update()
    {
        if (isPlaying)
        {
            time += Time.deltaTime;
        }
    }
}
