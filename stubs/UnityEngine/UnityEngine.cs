// A plain stand-in for the Unity engine, which can't run here: only the members that src/ calls and
// the few that the player in example/ needs. It draws nothing: objects are flags, sounds and URLs are
// printed.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public class SerializeField : Attribute
{
}

public enum KeyCode { None, Escape }

public class GameObject
{
    public string name;
    public Transform transform;
    public bool activeSelf = true;
    List<Component> components = new List<Component>();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
    }

    public void SetActive(bool value)
    {
        // Only sets the flag: unlike Unity, no OnEnable or OnDisable runs and there is no
        // hierarchy, so activeSelf is the only state the player reads.
        activeSelf = value;
    }

    public T AddComponent<T>() where T : Component, new()
    {
        // Unity calls a new MonoBehaviour's Awake inside AddComponent; this stub does not, which
        // is why the player calls Awake and Start itself.
        T component = new T();
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public T GetComponent<T>()
    {
        foreach (Component component in components)
        {
            if (component is T found)
            {
                return found;
            }
        }
        return default(T);
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform { get { return gameObject.transform; } }

    public T GetComponent<T>()
    {
        return gameObject.GetComponent<T>();
    }
}

public class MonoBehaviour : Component
{
    public static void print(object message)
    {
        Console.WriteLine(message);
    }
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = new Quaternion(0, 0, 0, 1);

    // Turns the forward axis (+z) toward the target: half angles of a pitch about x, then a yaw about y.
    public void LookAt(Transform target)
    {
        float x = target.position.x - position.x, y = target.position.y - position.y, z = target.position.z - position.z;
        double yaw = Math.Atan2(x, z) / 2, pitch = -Math.Atan2(y, Math.Sqrt(x * x + z * z)) / 2;
        rotation = new Quaternion((float)(Math.Cos(yaw) * Math.Sin(pitch)), (float)(Math.Sin(yaw) * Math.Cos(pitch)),
            (float)(-Math.Sin(yaw) * Math.Sin(pitch)), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
    }
}

public class Camera : Component
{
    public float fieldOfView = 60;
}

public class AudioClip
{
    public string name;
}

public class AudioSource : Component
{
    public void PlayOneShot(AudioClip clip)
    {
        if (!AudioListener.pause)
        {
            Console.WriteLine("sound " + clip.name);
        }
    }
}

public static class AudioListener
{
    public static bool pause;
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
    {
        return new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
    }

    public override string ToString()
    {
        return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }
}

public struct Quaternion
{
    public float x, y, z, w;

    public Quaternion(float x, float y, float z, float w)
    {
        this.x = x;
        this.y = y;
        this.z = z;
        this.w = w;
    }

    public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
    {
        Quaternion q = new Quaternion(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t), Mathf.Lerp(a.w, b.w, t));
        float length = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
        return new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
    }

    public override string ToString()
    {
        return string.Format("({0:F2}, {1:F2}, {2:F2}, {3:F2})", x, y, z, w);
    }
}

public static class Mathf
{
    public static float Lerp(float a, float b, float t)
    {
        return a + (b - a) * Math.Clamp(t, 0, 1);
    }
}

// Kept in memory for the run.
public static class PlayerPrefs
{
    static Dictionary<string, int> values = new Dictionary<string, int>();

    public static int GetInt(string key, int defaultValue = 0)
    {
        return values.GetValueOrDefault(key, defaultValue);
    }

    public static void SetInt(string key, int value)
    {
        values[key] = value;
    }
}

public static class Input
{
    // The key that the player feeds in this frame.
    public static KeyCode keyDown;

    public static bool GetKeyDown(KeyCode key)
    {
        return key == keyDown;
    }
}

public static class Time
{
    public static float timeScale = 1;
    // The player runs fixed frames of 1/60 s.
    public static float deltaTime { get { return timeScale / 60; } }
}

public static class Application
{
    // The scene asked for, which the player loads after the frame, and whether Quit was called.
    public static string levelAsked;
    public static bool quitAsked;

    public static void LoadLevel(int index)
    {
        levelAsked = index.ToString();
    }

    public static void LoadLevel(string name)
    {
        levelAsked = name;
    }

    public static void Quit()
    {
        // Unity ends the application here outside the editor; this stub only records the call, and
        // the run continues until the player stops its loop.
        quitAsked = true;
    }

    public static void OpenURL(string url)
    {
        Console.WriteLine("open " + url);
    }
}
