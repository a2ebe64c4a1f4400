// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// MonoBehaviour, Transform, RectTransform) and its player loop. Unity itself is not rebuilt:
// this keeps the objects, runs the messages the game's scripts use and lets a host run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>False when null or destroyed, as Unity's objects are.</summary>
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        public static Object FindObjectOfType(Type type) =>
            EngineLoop.components.FirstOrDefault(c => type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy);

        /// <summary>Clones the original's GameObject with copies of its components' fields.</summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Component
        {
            var source = original.gameObject;
            // The copy keeps the source's name, whereas Unity's Instantiate adds a "(Clone)"
            // suffix; only this one GameObject is copied, while Unity also clones the children
            // below it.
            var copy = new GameObject(source.name) { activeSelf = source.activeSelf, tag = source.tag };
            copy.transform.parent = parent;
            var map = new Dictionary<object, object> { [source] = copy, [source.transform] = copy.transform };
            var clones = new List<Component>();
            foreach (var component in source.components.Skip(1))
            {
                // MemberwiseClone makes a shallow copy, so a list or event field is shared by the
                // original and the clone; only fields that point at the source object or its own
                // components are redirected below, and Unity's separate copy of serialized data is
                // not made.
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                map[component] = clone;
                clones.Add(clone);
            }
            ((RectTransform)copy.transform).CopyFrom((RectTransform)source.transform);
            foreach (var clone in clones)
            {
                foreach (var field in EngineLoop.Fields(clone.GetType()))
                {
                    var value = field.GetValue(clone);
                    if (value != null && map.TryGetValue(value, out var mapped)) field.SetValue(clone, mapped);
                }
                EngineLoop.Register(clone);
            }
            return (T)map[original];
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform => (Transform)components[0];

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            // Every object here gets a RectTransform as its transform, while a new GameObject in
            // Unity gets a plain Transform.
            components.Add(new RectTransform { gameObject = this });
            foreach (var type in types) AddComponent(type);
        }

        /// <summary>Adds the [RequireComponent] types first; Awake runs now if the object is active.</summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(require.type) == null) AddComponent(require.type);
            }
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            foreach (var field in EngineLoop.Fields(type))
            {
                var fieldType = field.FieldType;
                if (field.GetValue(component) == null && (typeof(Events.UnityEventBase).IsAssignableFrom(fieldType)
                    || fieldType.IsGenericType && fieldType.GetGenericTypeDefinition() == typeof(List<>)))
                {
                    field.SetValue(component, Activator.CreateInstance(fieldType));
                }
            }
            components.Add(component);
            EngineLoop.Register(component);
            return component;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Activating runs Awake on the components below that were not yet awake.</summary>
        public void SetActive(bool value)
        {
            // Only Awake is run here: OnEnable and OnDisable, which Unity sends on activation and
            // deactivation, are never sent, and deactivating does not stop running coroutines as
            // it does in Unity.
            activeSelf = value;
            if (value) EngineLoop.AwakeActive();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs to the first yield now; WaitForSeconds waits in game time, null for a frame.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var coroutine = new EngineLoop.Coroutine { routine = routine };
            // A yielded IEnumerator or Coroutine is treated as a one-frame wait, unlike Unity,
            // which runs the nested routine to its end first; nothing is returned, while Unity
            // returns a Coroutine.
            if (coroutine.Step()) EngineLoop.coroutines.Add(coroutine);
        }
    }

    public class Transform : Component
    {
        private Transform _parent;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get => _parent;
            set
            {
                // Setting the parent keeps localPosition as it is, unlike Unity's parent setter,
                // which keeps the world position.
                _parent = value;
                EngineLoop.AwakeActive();
            }
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta;

        internal void CopyFrom(RectTransform other)
        {
            localPosition = other.localPosition;
            localScale = other.localScale;
            anchoredPosition = other.anchoredPosition;
            sizeDelta = other.sizeDelta;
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

    /// <summary>
    /// The player loop as Unity runs it, for the host: Awake when a component becomes active,
    /// Start before its first Update, then each frame Update, coroutines, tweens and OnGUI.
    /// Messages are found by name, private ones too.
    /// </summary>
    public static class EngineLoop
    {
        internal static readonly List<Component> components = new List<Component>();
        private static int frame;
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly HashSet<Component> awoken = new HashSet<Component>();
        private static readonly HashSet<Component> started = new HashSet<Component>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        internal class Coroutine
        {
            public IEnumerator routine;
            public float wakeAt;
            public int stepFrame;

            public bool Ready => Time.time >= wakeAt && frame > stepFrame;

            public bool Step()
            {
                if (!routine.MoveNext()) return false;
                wakeAt = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : Time.time;
                stepFrame = frame;
                return true;
            }
        }

        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (; type != null && type != typeof(Component); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsPublic || field.IsDefined(typeof(SerializeField))) yield return field;
                }
            }
        }

        internal static void Register(Component component)
        {
            components.Add(component);
            AwakeActive();
        }

        internal static void AwakeActive()
        {
            for (int i = 0; i < components.Count; i++)
            {
                var component = components[i];
                if (!awoken.Contains(component) && component.gameObject.activeInHierarchy && awoken.Add(component))
                {
                    Send(component, "Awake");
                }
            }
        }

        /// <summary>Calls the named message on one component, if its class or a base class has it.</summary>
        internal static void Send(Component component, string message, params object[] args)
        {
            var key = (component.GetType(), message + args.Length);
            if (!messages.TryGetValue(key, out var method))
            {
                for (var type = component.GetType(); type != null && method == null; type = type.BaseType)
                {
                    method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                }
                messages[key] = method;
            }
            method?.Invoke(component, args);
        }

        /// <summary>Sends a message to every active component, e.g. OnApplicationPause(true).</summary>
        public static void SendAll(string message, params object[] args)
        {
            foreach (var component in components.Where(c => c.gameObject.activeInHierarchy && awoken.Contains(c)).ToList())
            {
                Send(component, message, args);
            }
        }

        /// <summary>Runs one frame of the given length in seconds.</summary>
        public static void Frame(float seconds)
        {
            frame++;
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            for (int i = 0; i < components.Count; i++)
            {
                var component = components[i];
                if (component.gameObject.activeInHierarchy && awoken.Contains(component) && started.Add(component))
                {
                    Send(component, "Start");
                }
            }
            SendAll("Update");
            foreach (var coroutine in coroutines.ToList())
            {
                if (coroutine.Ready && !coroutine.Step()) coroutines.Remove(coroutine);
            }
            DG.Tweening.DOTween.Update();
            SendAll("OnGUI");
            Input.keysDown.Clear();
        }

        /// <summary>OnApplicationQuit, then OnDestroy to every awake component, then the prefs are saved.</summary>
        public static void Quit()
        {
            SendAll("OnApplicationQuit");
            foreach (var component in components.Where(awoken.Contains).ToList())
            {
                Send(component, "OnDestroy");
                component.destroyed = true;
            }
            PlayerPrefs.Save();
        }
    }
}
