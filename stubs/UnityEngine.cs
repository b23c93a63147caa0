// Stands in for Unity's UnityEngine, which can't be had here: a plain replacement with only the
// members the game's scripts call and the few the example host needs. Engine.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        // Copies the object with its children and components; fields pointing inside the copy point at the copy's own.
        public static GameObject Instantiate(GameObject original)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            // The copy keeps the original's name through the memberwise clone, unlike Unity, whose
            // Instantiate appends "(Clone)" to the name.
            GameObject copy = original.Copy(copies);
            copy.transform.SetParent(null);
            foreach (Component component in copies.Values.OfType<Component>())
            {
                component.Remap(copies);
            }
            Engine.Awaken(copy);
            return copy;
        }

        // Takes the object and its children out at the end of the frame.
        public static void Destroy(Object obj)
        {
            // Only a GameObject gets through this cast: a component passed here throws, unlike
            // Unity, where destroying a component removes just that component from its object.
            Engine.destroying.Add((GameObject)obj);
        }

        internal Object Clone()
        {
            return (Object)MemberwiseClone();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal void Remap(Dictionary<Object, Object> copies)
        {
            for (Type type = GetType(); type != typeof(Object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.GetValue(this) is Object value && copies.TryGetValue(value, out Object copy))
                    {
                        field.SetValue(this, copy);
                    }
                }
            }
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        internal void Call(string method)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(this, null);
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal int frame;

        internal void Step()
        {
            frame = Engine.frameCount;
            if (routine.MoveNext())
            {
                resumeAt = Engine.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f);
            }
            else
            {
                Engine.coroutines.Remove(this);
            }
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public bool activeSelf { get; internal set; } = true;
        internal bool destroyed;

        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            Engine.roots.Add(this);
            transform = new Transform { gameObject = this };
            components.Add(transform);
        }

        /// <summary>
        /// Internal in this stub, whereas Unity exposes activeInHierarchy as a public property.
        /// </summary>
        internal bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.Awaken(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            if (component is RectTransform rect)
            {
                // as in Unity, a RectTransform takes the Transform's place
                rect.position = transform.position;
                rect.parent = transform.parent;
                rect.children = transform.children;
                rect.children.ForEach(child => child.parent = rect);
                if (rect.parent != null)
                {
                    rect.parent.children[rect.parent.children.IndexOf(transform)] = rect;
                }
                components.Remove(transform);
                transform = rect;
            }
            components.Add(component);
            Engine.Awaken(this);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        // Those on this object and its children that are active, depth first.
        public T[] GetComponentsInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                return new T[0];
            }
            return components.OfType<T>().Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        internal void SendMessage(string method)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                behaviour.Call(method);
            }
        }

        internal GameObject Copy(Dictionary<Object, Object> copies)
        {
            GameObject copy = (GameObject)Clone();
            copies[this] = copy;
            copy.components = components.Select(component => (Component)(copies[component] = component.Clone())).ToList();
            copy.transform = (Transform)copies[transform];
            copy.transform.children = transform.children.Select(child => child.gameObject.Copy(copies).transform).ToList();
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        internal Transform parent;
        internal List<Transform> children = new List<Transform>();

        public void SetParent(Transform parent)
        {
            if (this.parent == null)
            {
                Engine.roots.Remove(gameObject);
            }
            else
            {
                this.parent.children.Remove(this);
            }
            this.parent = parent;
            if (parent == null)
            {
                Engine.roots.Add(gameObject);
            }
            else
            {
                parent.children.Add(this);
            }
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition;
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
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

        public static Vector3 zero => new Vector3(0, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static float Distance(Vector3 a, Vector3 b) => (float)Length(new Vector3(a.x - b.x, a.y - b.y, a.z - b.z));

        // Treats a and b as directions: turns a's towards b's by t of the angle between them, and takes the length from a's to b's by t.
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            double la = Length(a), lb = Length(b);
            double angle = Math.Acos(Math.Clamp((a.x * b.x + a.y * b.y + a.z * b.z) / (la * lb), -1, 1));
            if (la == 0 || lb == 0 || Math.Sin(angle) < 1e-9)
            {
                return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
            }
            double length = la + (lb - la) * t;
            double wa = Math.Sin((1 - t) * angle) / Math.Sin(angle) / la * length;
            double wb = Math.Sin(t * angle) / Math.Sin(angle) / lb * length;
            return new Vector3((float)(a.x * wa + b.x * wb), (float)(a.y * wa + b.y * wb), (float)(a.z * wa + b.z * wb));
        }

        static double Length(Vector3 v) => Math.Sqrt((double)v.x * v.x + (double)v.y * v.y + (double)v.z * v.z);
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;

        public static float Sin(float f) => (float)Math.Sin(f);

        public static float Cos(float f) => (float)Math.Cos(f);

        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        Return
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        /// <summary>
        /// Writes to the console exactly as Log does, unlike Unity, which records the message as an
        /// error.
        /// </summary>
        public static void LogError(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // max is left out
        public static int Range(int min, int max) => random.Next(min, max);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    // No audio device here: it only keeps its clip.
    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play()
        {
        }

        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    public class Animator : Component
    {
        Dictionary<string, string> clipEnds = new Dictionary<string, string>();
        string pending;
        int triggeredAt;

        // The host's side: the clip that trigger starts calls method on this object's scripts at its end.
        public void SetClipEnd(string trigger, string method)
        {
            clipEnds[trigger] = method;
        }

        public void SetTrigger(string name)
        {
            if (clipEnds.ContainsKey(name))
            {
                pending = clipEnds[name];
                triggeredAt = Engine.frameCount;
            }
        }

        internal void Tick()
        {
            if (pending != null && Engine.frameCount > triggeredAt)
            {
                string method = pending;
                pending = null;
                gameObject.SendMessage(method);
            }
        }
    }
}
