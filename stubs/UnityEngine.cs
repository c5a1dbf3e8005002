// A plain stand-in for the Unity engine: only the members that src/ and the example call, so that
// the game's scripts build and run outside Unity. The host plays the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine;

/// <summary>The base of what the engine holds.</summary>
public class Object
{
    public string name { get; set; }
}

/// <summary>An object of the scene; AddComponent runs Awake, SendMessage calls a method on each component.</summary>
public class GameObject : Object
{
    private List<Component> m_components = new List<Component>();

    public GameObject(string _name)
    {
        name = _name;
        transform = AddComponent<Transform>();
    }

    public Transform transform { get; private set; }

    public bool activeSelf { get; private set; } = true;

    public T AddComponent<T>() where T : Component, new()
    {
        T _component = new T();
        _component.gameObject = this;
        m_components.Add(_component);
        Call(_component, "Awake");
        return _component;
    }

    public T GetComponent<T>() where T : Component
    {
        return m_components.OfType<T>().FirstOrDefault();
    }

    public void SetActive(bool _value)
    {
        activeSelf = _value;
    }

    public void SendMessage(string _methodName)
    {
        foreach (Component _component in m_components.ToList())
        {
            Call(_component, _methodName);
        }
    }

    private static void Call(Component _component, string _methodName)
    {
        BindingFlags _flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        _component.GetType().GetMethod(_methodName, _flags)?.Invoke(_component, BindingFlags.DoNotWrapExceptions, null, null, null);
    }
}

/// <summary>A part of a GameObject.</summary>
public class Component : Object
{
    public GameObject gameObject { get; internal set; }

    public Transform transform
    {
        get { return gameObject.transform; }
    }

    public T GetComponent<T>() where T : Component
    {
        return gameObject.GetComponent<T>();
    }
}

/// <summary>Position, rotation and place in the tree of an object.</summary>
public class Transform : Component
{
    private Transform m_parent;
    private List<Transform> m_children = new List<Transform>();

    public Vector3 position { get; set; }

    public Quaternion rotation { get; set; } = new Quaternion(0, 0, 0, 1);

    public Transform parent
    {
        get { return m_parent; }
        set
        {
            m_parent?.m_children.Remove(this);
            m_parent = value;
            m_parent?.m_children.Add(this);
        }
    }

    public Transform Find(string _name)
    {
        return m_children.FirstOrDefault(_child => _child.gameObject.name == _name);
    }
}

/// <summary>A script; StartCoroutine runs the routine to its end at once, each yield only stepping it on.</summary>
public class MonoBehaviour : Component
{
    public Coroutine StartCoroutine(IEnumerator _routine)
    {
        while (_routine.MoveNext())
        {
        }
        return new Coroutine();
    }
}

/// <summary>A started routine.</summary>
public class Coroutine
{
}

/// <summary>A wait inside a routine.</summary>
public class WaitForSeconds
{
    public WaitForSeconds(float _seconds)
    {
    }
}

/// <summary>Draws an object.</summary>
public class Renderer : Component
{
    public int sortingOrder { get; set; }
}

/// <summary>Draws a sprite.</summary>
public class SpriteRenderer : Renderer
{
}

/// <summary>A camera.</summary>
public class Camera : Component
{
}

/// <summary>An image.</summary>
public class Sprite : Object
{
}

/// <summary>A data asset.</summary>
public class ScriptableObject : Object
{
}

/// <summary>A point or direction.</summary>
public struct Vector3
{
    public float x, y, z;

    public Vector3(float _x, float _y, float _z)
    {
        x = _x;
        y = _y;
        z = _z;
    }

    public static Vector3 operator -(Vector3 _a, Vector3 _b)
    {
        return new Vector3(_a.x - _b.x, _a.y - _b.y, _a.z - _b.z);
    }

    // A zero vector stays zero.
    public void Normalize()
    {
        float _length = (float)Math.Sqrt(x * x + y * y + z * z);
        if (_length > 1e-5f)
        {
            x /= _length;
            y /= _length;
            z /= _length;
        }
        else
        {
            x = y = z = 0;
        }
    }

    internal static float Dot(Vector3 _a, Vector3 _b)
    {
        return _a.x * _b.x + _a.y * _b.y + _a.z * _b.z;
    }

    internal static Vector3 Cross(Vector3 _a, Vector3 _b)
    {
        return new Vector3(_a.y * _b.z - _a.z * _b.y, _a.z * _b.x - _a.x * _b.z, _a.x * _b.y - _a.y * _b.x);
    }
}

/// <summary>A rotation.</summary>
public struct Quaternion
{
    public float x, y, z, w;

    public Quaternion(float _x, float _y, float _z, float _w)
    {
        x = _x;
        y = _y;
        z = _z;
        w = _w;
    }

    // Identity for equal or zero vectors, a half turn about a perpendicular axis for opposite ones.
    public static Quaternion FromToRotation(Vector3 _from, Vector3 _to)
    {
        _from.Normalize();
        _to.Normalize();
        float _dot = Vector3.Dot(_from, _to);
        if (_dot > 0.99999f || Vector3.Dot(_from, _from) == 0 || Vector3.Dot(_to, _to) == 0)
        {
            return new Quaternion(0, 0, 0, 1);
        }
        if (_dot < -0.99999f)
        {
            Vector3 _axis = Vector3.Cross(_from, Math.Abs(_from.x) < 0.9f ? new Vector3(1, 0, 0) : new Vector3(0, 1, 0));
            _axis.Normalize();
            return new Quaternion(_axis.x, _axis.y, _axis.z, 0);
        }
        Vector3 _cross = Vector3.Cross(_from, _to);
        float _s = (float)Math.Sqrt((1 + _dot) * 2);
        return new Quaternion(_cross.x / _s, _cross.y / _s, _cross.z / _s, _s / 2);
    }

    public override string ToString()
    {
        return $"({x:F2}, {y:F2}, {z:F2}, {w:F2})";
    }
}

/// <summary>Number helpers.</summary>
public static class Mathf
{
    public static int Min(int _a, int _b) { return Math.Min(_a, _b); }

    public static int Max(int _a, int _b) { return Math.Max(_a, _b); }

    public static float Min(float _a, float _b) { return Math.Min(_a, _b); }

    public static float Max(float _a, float _b) { return Math.Max(_a, _b); }
}

/// <summary>The log: standard output, errors to standard error.</summary>
public static class Debug
{
    public static void Log(object _message)
    {
        Console.Out.WriteLine(_message);
    }

    public static void LogError(object _message)
    {
        Console.Error.WriteLine(_message);
    }
}

/// <summary>Frame time: one frame is 1/60 s.</summary>
public static class Time
{
    public static float deltaTime
    {
        get { return 1f / 60f; }
    }
}

/// <summary>The keys that the code names.</summary>
public enum KeyCode
{
    None,
    P,
}

/// <summary>Key input: the host sets pressedKey for the frame in which it presses a key.</summary>
public static class Input
{
    public static KeyCode pressedKey;

    public static bool GetKeyDown(KeyCode _key)
    {
        return _key == pressedKey;
    }
}

/// <summary>
/// The assets of the folder root, which plays the Resources folders: a .png is a Sprite, a .asset file
/// holds the full name of a ScriptableObject class; each is named after its file.
/// </summary>
public static class Resources
{
    public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

    public static T[] LoadAll<T>(string _path) where T : Object
    {
        string _folder = Path.Combine(root, _path);
        if (Directory.Exists(_folder) == false)
        {
            return new T[0];
        }
        List<Object> _assets = new List<Object>();
        foreach (string _file in Directory.GetFiles(_folder, "*", SearchOption.AllDirectories).Order())
        {
            Object _asset = null;
            if (_file.EndsWith(".png"))
            {
                _asset = new Sprite();
            }
            else if (_file.EndsWith(".asset"))
            {
                string _className = File.ReadAllText(_file).Trim();
                Type _type = AppDomain.CurrentDomain.GetAssemblies().Select(_a => _a.GetType(_className)).FirstOrDefault(_t => _t != null);
                _asset = _type == null ? null : Activator.CreateInstance(_type) as ScriptableObject;
            }
            if (_asset != null)
            {
                _asset.name = Path.GetFileNameWithoutExtension(_file);
                _assets.Add(_asset);
            }
        }
        return _assets.OfType<T>().ToArray();
    }
}

/// <summary>The running program's folders.</summary>
public static class Application
{
    public static string temporaryCachePath
    {
        get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "UnityCache")).FullName; }
    }
}

/// <summary>
/// Fetches a URL over HTTP; when the fetch fails, bytes is empty and error tells why. The environment
/// variable WWW_HOST, when set (such as http://127.0.0.1:8000), takes the place of the URL's scheme,
/// host and port.
/// </summary>
public class WWW : IDisposable
{
    public WWW(string _url)
    {
        string _host = Environment.GetEnvironmentVariable("WWW_HOST");
        if (string.IsNullOrEmpty(_host) == false)
        {
            _url = _host.TrimEnd('/') + new Uri(_url).PathAndQuery;
        }
        using (HttpClient _client = new HttpClient())
        {
            try
            {
                bytes = _client.GetByteArrayAsync(_url).Result;
            }
            catch (Exception _e)
            {
                bytes = new byte[0];
                error = _e.Message;
            }
        }
    }

    public byte[] bytes { get; private set; }

    public string error { get; private set; }

    public void Dispose()
    {
    }
}
