// Plain stand-in for the Unity engine (UnityEngine): not Unity's code, only the members that the
// scripts in src/, the example and the tests call. No rendering, physics or sound: audio and
// animator components keep what was asked of them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal Object Clone() => (Object)MemberwiseClone();

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            var copy = Engine.Copy(original as GameObject ?? (original as Component).gameObject, map);
            Engine.Remap(map);
            copy.name += "(Clone)";
            copy.transform.parentTransform = null;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            var objects = map.Values.OfType<GameObject>().ToList();
            Engine.live.AddRange(objects);
            Engine.Wake(objects);
            return (T)map[original];
        }

        public static void Destroy(GameObject obj, float t = 0f)
        {
            Engine.destroys.Add((obj, Engine.time + t));
        }

        public static void DontDestroyOnLoad(GameObject target)
        {
            target.keptOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            return Engine.live.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool destroyed, keptOnLoad;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.live.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            // Outside a scene build or Instantiate, the new component gets no Awake or OnEnable,
            // which Unity calls at once on an active object; only Start follows, in the next
            // frame.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            bool before = activeInHierarchy;
            activeSelf = value;
            if (before != activeInHierarchy && Engine.live.Contains(this))
            {
                Engine.Notify(this, value ? "OnEnable" : "OnDisable");
            }
        }

        public void SendMessage(string methodName, object value = null)
        {
            if (components.OfType<MonoBehaviour>().ToList().Count(b => Engine.Call(b, methodName, value)) == 0)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public static GameObject Find(string name) => Engine.live.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() where T : class =>
            GetComponent<T>() ?? transform.children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));
    }

    public class Transform : Component
    {
        Vector3 localPosition;
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Quaternion rotation;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        /// <summary>
        /// right is always (1, 0, 0) and Translate moves in world space, both ignoring rotation,
        /// whereas Unity turns them with the object's rotation.
        /// </summary>
        public Vector3 right => new Vector3(1, 0, 0);

        public void Translate(Vector3 translation) => position += translation;

        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Component { }

    public class Camera : Component { }

    public class Animator : Component
    {
        Dictionary<string, bool> bools;

        public void SetBool(string name, bool value) => (bools ??= new Dictionary<string, bool>())[name] = value;

        public bool GetBool(string name) => bools != null && bools.TryGetValue(name, out var value) && value;
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public AudioClip lastOneShot;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop, unlike Unity, where it turns false when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;

        /// <summary>
        /// Only records the clip; nothing plays and volumeScale is ignored.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) => lastOneShot = clip;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class AsyncOperation { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float fixedDeltaTime = Engine.Step;

        public static float time => (float)Engine.time;

        public static float timeSinceLevelLoad => (float)(Engine.time - Engine.levelStart);

        // Inside FixedUpdate the fixed step, elsewhere the scaled length of the frame.
        public static float deltaTime => Engine.inFixedStep ? fixedDeltaTime : Engine.frameDelta;
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        // The top is excluded, as in Unity's int overload.
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static void SetInt(string key, int value) => ints[key] = value;

        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;

        public static bool HasKey(string key) => ints.ContainsKey(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.WriteLine(message);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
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

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }
}
