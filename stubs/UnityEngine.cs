// Stand-in for the UnityEngine core types that the scripts use: objects and components, the
// transform's maths, time, input, the IMGUI window and button, logging and the data path.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Only a GameObject can be copied here. The copy gets the name with "(Clone)", the tag,
        /// position, rotation and scale, but none of the components, unlike Unity, which clones the
        /// object with all its components.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject;
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = source.tag;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = source.transform.localScale;
            return copy as T;
        }

        /// <summary>
        /// Removal is immediate and a component passed here is ignored, unlike Unity, which also
        /// destroys components and does so after the current frame's updates.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
                Engine.Objects.Remove(go);
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public T AddComponent<T>() where T : Component
        {
            T component = (T)Activator.CreateInstance(typeof(T), true);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>
        /// Only the object itself is searched, unlike Unity, which also searches its children.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            return GetComponent<T>();
        }
    }

    public class Component : Object
    {
        GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
            // The name is copied when the component is attached, so renaming the GameObject later
            // does not change it, unlike Unity, where a component's name is always its
            // GameObject's.
            internal set { owner = value; name = value.name; }
        }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Advance(this, routine);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public Transform transform { get; }

        public Collision(Collider collider)
        {
            transform = collider.transform;
        }
    }

    public class Material : Object
    {
    }

    public class Renderer : Component
    {
        public Material material { get; set; }
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log(name + " plays its sound");
        }
    }

    public class TextAsset : Object
    {
        public string text { get; }

        public TextAsset(string text)
        {
            this.text = text;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        /// <summary>
        /// Moves current towards target by at most maxDistanceDelta, never past it.
        /// </summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 step = target - current;
            float distance = (float)Math.Sqrt(step.x * step.x + step.y * step.y + step.z * step.z);
            if (distance <= maxDistanceDelta || distance == 0)
                return target;
            float part = maxDistanceDelta / distance;
            return current + new Vector3(step.x * part, step.y * part, step.z * part);
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f)
        {
            return (int)Math.Floor(f);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
    }

    public enum KeyCode
    {
        Tab,
        U
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.KeyDown == key;
        }
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            func(id);
            return clientRect;
        }

        public static bool Button(Rect position, string text)
        {
            return Engine.ClickedLabel == text;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogException(Exception exception)
        {
            Console.WriteLine("Exception: " + exception.GetType().Name + ": " + exception.Message);
        }
    }

    public static class Application
    {
        public static string dataPath => Path.Combine(Directory.GetCurrentDirectory(), "Assets");
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class SerializeField : Attribute
    {
    }
}
