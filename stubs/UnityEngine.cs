// A plain stand-in for Unity: an object is one piece, the camera looks along +z with a pixel to a world unit,
// and a renderer's bounds are its collider.
using System.Collections.Generic;
using static System.Reflection.BindingFlags;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 zero => default;
    public static Vector3 right => new(1, 0, 0);
}

public record struct Quaternion(float angle, Vector3 axis)
{
    public static Quaternion AngleAxis(float angle, Vector3 axis) => new(angle, axis);
}

public record struct Color(float r, float g, float b);
public record struct Bounds(Vector3 min, Vector3 max);
public record struct Ray(Vector3 origin, Vector3 direction);
public record struct RaycastHit(Vector3 point);
public record struct Material(Color color);

public class Object
{
    /// <summary>
    /// Removes the object at once, unlike Unity, which destroys it at the end of the frame.
    /// </summary>
    public static void Destroy(GameObject go) => GameObject.scene.Remove(go);

    /// <summary>
    /// The rotation is ignored here, unlike Unity, which gives the copy that rotation.
    /// </summary>
    public static Object Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var go = new GameObject { layer = original.layer };
        original.components.ForEach(component => go.Attach((Component)component.MemberwiseClone()));
        go.transform.position = position;
        return go;
    }
}

public class GameObject : Object
{
    public static List<GameObject> scene = new();
    public List<Component> components = new();
    public int layer;
    public Transform transform;

    public GameObject() { transform = new() { gameObject = this }; scene.Add(this); }

    public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());
    public Component GetComponent(System.Type type) => components.Find(type.IsInstanceOfType);
    public void SendMessage(string name) => components.ForEach(component => Call(component, name));

    internal Component Attach(Component component)
    {
        component.gameObject = this;
        components.Add(component);
        Call(component, "Awake");
        return component;
    }

    static void Call(Component component, string name) => component.GetType()
        .GetMethod(name, Instance | Public | NonPublic)?.Invoke(component, null);
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public Renderer renderer => (Renderer)gameObject.GetComponent(typeof(Renderer));
}

public class MonoBehaviour : Component;

public class Renderer : Component
{
    public Bounds bounds;
    public Material material;
}

public class Transform : Component
{
    public Vector3 position;
    /// <summary>
    /// Returns this transform for any path, unlike Unity, which returns the named child or null.
    /// </summary>
    public Transform Find(string path) => this;
}

public class Camera
{
    public static Camera mainCamera = new();
    public Ray ScreenPointToRay(Vector3 p) => new(p, new(0, 0, 1));
}

public static class Physics
{
    /// <summary>
    /// maxDistance is ignored and the hit point is the ray origin, unlike Unity, which limits the
    /// ray's length and reports the point struck.
    /// </summary>
    public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
    {
        var (x, y, _) = ray.origin;
        hit = new(ray.origin);
        return GameObject.scene.Exists(go => (layerMask & 1 << go.layer) != 0 && go.transform.renderer is { bounds: var b }
            && x >= b.min.x && x <= b.max.x && y >= b.min.y && y <= b.max.y);
    }
}

public static class Input
{
    public static Vector3 mousePosition;
    public static float horizontal;
    public static float GetAxis(string axis) => axis == "Horizontal" ? horizontal : 0;
}

public static class Random
{
    static System.Random random = new(1);
    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => System.Math.Clamp(value, min, max);
}
