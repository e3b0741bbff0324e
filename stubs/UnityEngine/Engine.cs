// Stand-in for the Unity engine's player loop and scene loading: not Unity's code, only the part
// of it that the scripts in src/ rely on. The example and the tests drive it through this class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Step = 0.02f;

        // The build settings: each scene's name and the code that builds its objects.
        public static readonly Dictionary<string, Action> BuildSettings = new Dictionary<string, Action>();
        public static readonly List<string> LoadedScenes = new List<string>();

        internal static readonly List<GameObject> live = new List<GameObject>();
        internal static readonly List<(string name, bool additive)> loads = new List<(string, bool)>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine, double due)> coroutines = new List<(MonoBehaviour, IEnumerator, double)>();
        internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<(GameObject obj, double due)> destroys = new List<(GameObject, double)>();
        internal static double time, fixedTime, levelStart;
        internal static float frameDelta;
        internal static bool inFixedStep;

        public static IReadOnlyList<GameObject> Objects => live;

        // Clears every scene, timer and saved pref, then loads the first scene as the player starts.
        public static void Start(string firstScene)
        {
            live.Clear();
            loads.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            LoadedScenes.Clear();
            PlayerPrefs.ints.Clear();
            time = fixedTime = levelStart = 0;
            Time.timeScale = 1f;
            Load(firstScene, false);
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Step); i++)
            {
                Frame();
            }
        }

        // Keeps a template for Instantiate out of the scene, as a prefab asset is.
        public static GameObject Prefab(GameObject template)
        {
            live.Remove(template);
            foreach (var child in template.transform.children)
            {
                Prefab(child.gameObject);
            }
            return template;
        }

        static void Frame()
        {
            // Every frame advances the same 0.02 seconds times timeScale, unlike Unity, where
            // frame length varies with the machine.
            double delta = Step * Time.timeScale;
            time += delta;
            foreach (var b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            inFixedStep = true;
            while (fixedTime + Step <= time + 1e-6)
            {
                fixedTime += Step;
                foreach (var b in Behaviours())
                {
                    Call(b, "FixedUpdate");
                }
                foreach (var body in live.SelectMany(o => o.components).OfType<Rigidbody2D>().ToList())
                {
                    // Bodies only move by their velocity each fixed step; Unity would also apply
                    // gravity and collisions to a default Rigidbody2D.
                    body.transform.position += body.velocity * Step;
                }
            }
            inFixedStep = false;
            frameDelta = (float)delta;
            foreach (var b in Behaviours())
            {
                Call(b, "Update");
            }
            foreach (var c in TakeDue(coroutines, c => c.due))
            {
                if (Running(c.owner))
                {
                    Resume(c.owner, c.routine);
                }
            }
            foreach (var i in TakeDue(invokes, i => i.due))
            {
                if (Running(i.owner))
                {
                    Call(i.owner, i.method);
                }
            }
            foreach (var d in TakeDue(destroys, d => d.due))
            {
                Remove(d.obj);
            }
            foreach (var (name, additive) in loads.ToList())
            {
                Load(name, additive);
            }
            loads.Clear();
        }

        // Takes out of a list the entries whose time has come.
        static List<T> TakeDue<T>(List<T> list, Func<T, double> due)
        {
            var ready = list.Where(e => due(e) <= time + 1e-6).ToList();
            list.RemoveAll(ready.Contains);
            return ready;
        }

        static bool Running(MonoBehaviour b) => !b.gameObject.destroyed && b.gameObject.activeInHierarchy;

        // Snapshot of the behaviours on active objects; each is checked again before it is called.
        static IEnumerable<MonoBehaviour> Behaviours() =>
            live.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList().Where(Running);

        internal static bool Call(MonoBehaviour b, string method, object argument = null)
        {
            var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null || m.GetParameters().Length > 1)
            {
                return false;
            }
            try
            {
                m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                // As in Unity, a script's exception is logged and the frame goes on.
                Debug.LogError(e.InnerException);
            }
            return true;
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                // Any yield other than WaitForSeconds is due at once, so a coroutine started
                // during Update resumes later in that same frame, whereas Unity resumes it on the
                // next frame.
                coroutines.Add((owner, routine, time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
            }
        }

        // OnEnable or OnDisable to the behaviours of an object and of its active children.
        internal static void Notify(GameObject obj, string message)
        {
            foreach (var b in obj.components.OfType<MonoBehaviour>().ToList())
            {
                Call(b, message);
            }
            foreach (var child in obj.transform.children.Where(c => c.gameObject.activeSelf).ToList())
            {
                Notify(child.gameObject, message);
            }
        }

        // Awake and OnEnable of objects just put live, once their fields are all set.
        internal static void Wake(IEnumerable<GameObject> objects)
        {
            foreach (var obj in objects.Where(o => o.activeInHierarchy).ToList())
            {
                foreach (var b in obj.components.OfType<MonoBehaviour>().ToList())
                {
                    Call(b, "Awake");
                    Call(b, "OnEnable");
                }
            }
        }

        internal static void Remove(GameObject obj)
        {
            if (obj == null || obj.destroyed)
            {
                return;
            }
            bool active = obj.activeInHierarchy;
            foreach (var child in obj.transform.children.ToList())
            {
                Remove(child.gameObject);
            }
            if (active)
            {
                foreach (var b in obj.components.OfType<MonoBehaviour>())
                {
                    // Only OnDisable is sent here; Unity would also call OnDestroy on each
                    // destroyed behaviour.
                    Call(b, "OnDisable");
                }
            }
            obj.destroyed = true;
            live.Remove(obj);
            obj.transform.parentTransform?.children.Remove(obj.transform);
        }

        static void Load(string name, bool additive)
        {
            if (!BuildSettings.TryGetValue(name, out var build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            if (!additive)
            {
                foreach (var obj in live.Where(o => o.transform.parent == null && !o.keptOnLoad).ToList())
                {
                    Remove(obj);
                }
                LoadedScenes.Clear();
                levelStart = time;
            }
            LoadedScenes.Add(name);
            int first = live.Count;
            build();
            Wake(live.Skip(first));
        }

        // Copies an object with its children and components; references that lead inside the
        // original are pointed at the copies, others stay.
        internal static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
        {
            var copy = (GameObject)original.Clone();
            map[original] = copy;
            copy.components = original.components.Select(c => (Component)(map[c] = c.Clone())).ToList();
            foreach (var child in original.transform.children)
            {
                Copy(child.gameObject, map);
            }
            return copy;
        }

        internal static void Remap(Dictionary<Object, Object> map)
        {
            foreach (var copy in map.Values)
            {
                for (var type = copy.GetType(); type != typeof(Object); type = type.BaseType)
                {
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.GetValue(copy) is Object value && map.TryGetValue(value, out var mapped))
                        {
                            field.SetValue(copy, mapped);
                        }
                    }
                }
                if (copy is Transform t)
                {
                    t.children = t.children.Select(c => (Transform)map[c]).ToList();
                }
            }
        }
    }
}
