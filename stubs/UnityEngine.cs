// A plain stand-in for the Unity engine, which hosts this code and does not run here: only the members
// that Items calls, with a scene of named objects and assets loaded from Resources/ beside the program.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine;

public static class Debug
{
    public static void Log(object message)
    {
        Console.WriteLine(message);
    }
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
}

public class Transform
{
    public Vector3 position;
}

public class Object
{
    public string name;

    public static Object Instantiate(Object original)
    {
        GameObject prefab = (GameObject)original;
        GameObject copy = new GameObject(prefab.name);
        copy.renderer = new MeshRenderer { material = prefab.renderer.material };
        return copy;
    }
}

public class Material : Object
{
}

public class MeshRenderer
{
    public Material material;
}

public class GameObject : Object
{
    static readonly List<GameObject> scene = new List<GameObject>();

    public readonly Transform transform = new Transform();
    internal MeshRenderer renderer;

    public GameObject(string name)
    {
        this.name = name;
        scene.Add(this);
    }

    // A prefab, outside the scene.
    internal GameObject(string name, MeshRenderer renderer)
    {
        this.name = name;
        this.renderer = renderer;
    }

    // The newest object of the scene with that name, or null.
    public static GameObject Find(string name)
    {
        return scene.FindLast(x => x.name == name);
    }

    public T GetComponent<T>() where T : class
    {
        return renderer as T;
    }
}

public static class Resources
{
    // Resources/path.prefab gives a prefab, Resources/path.mat a material, anything else null.
    public static Object Load(string path)
    {
        string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
        if (File.Exists(file + ".prefab"))
        {
            return new GameObject(Path.GetFileName(path), new MeshRenderer());
        }
        if (File.Exists(file + ".mat"))
        {
            return new Material { name = Path.GetFileName(path) };
        }
        return null;
    }
}
