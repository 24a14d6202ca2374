// Unity 的简易替身：只有脚本调用的成员，Engine.Frame 代替帧循环
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool mDestroyed;
        public static implicit operator bool(Object o) => o != null && !o.mDestroyed;
        /// <summary>
        /// Returns an empty GameObject with the same name. Unity instead copies the original with
        /// its components and appends "(Clone)" to the name.
        /// </summary>
        public static Object Instantiate(Object original) => new GameObject(original.name);
        /// <summary>
        /// Marks the object dead at once. Unity destroys objects only after the current frame's
        /// update loop.
        /// </summary>
        public static void Destroy(Object o) => o.mDestroyed = true;
    }

    public class GameObject : Object
    {
        internal List<Component> mComponents = new();
        private bool mActive = true;
        public Transform transform;
        public GameObject(string n) { name = n; transform = AddComponent<Transform>(); }
        public bool activeSelf => mActive;
        public bool activeInHierarchy => mActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) { mActive = value; Engine.Wake(null); }
        public T GetComponent<T>() where T : class => mComponents.Find(c => c is T) as T;
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            mComponents.Add(c);
            Engine.Wake(c as MonoBehaviour);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }
    public class Transform : Component { public Transform parent; public Vector3 position, localScale; public Quaternion rotation; }
    public class RectTransform : Transform { public Vector2 sizeDelta; }
    public class Animation : Component { public bool isPlaying; public void Play() => isPlaying = true; }
    public class Sprite : Object { public Vector2 size; }
    public struct Quaternion { public static Quaternion identity; }
    public record struct Color(float r, float g, float b, float a);
    public record struct Vector3(float x, float y, float z) { public static Vector3 zero, one = new Vector3(1, 1, 1); }
    public record struct Vector2(float x, float y)
    {
        /// <summary>
        /// A zero vector gives NaN here, whereas Unity's normalized returns the zero vector.
        /// </summary>
        public Vector2 normalized => this * (1 / MathF.Sqrt(x * x + y * y));
        public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
    }
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    public static class Time { public static float deltaTime; }
    // 预制体是空白占位物体
    public static class Resources { public static Object Load(string path) => new GameObject(path); }

    public static class Engine
    {
        private static List<MonoBehaviour> sBehaviours = new();
        private static HashSet<MonoBehaviour> sAwoken = new(), sStarted = new();

        public static void NewScene() => sBehaviours.Clear();

        internal static void Wake(MonoBehaviour added)
        {
            if (added != null) sBehaviours.Add(added);
            Each("Awake", sAwoken);
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Each("Start", sStarted);
            Each("Update", null);
        }

        private static void Each(string method, HashSet<MonoBehaviour> once)
        {
            foreach (MonoBehaviour b in sBehaviours.ToArray())
                if (b.gameObject && b.gameObject.activeInHierarchy && (once == null || once.Add(b)))
                    b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(b, null);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color;
        public Sprite sprite, overrideSprite;
        public void SetNativeSize() => GetComponent<RectTransform>().sizeDelta = (overrideSprite ?? sprite).size;
    }

    public class Text : Component { public string text; }
}
