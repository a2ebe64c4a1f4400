// Stand-in for Unity's UnityEngine.Events, UnityEngine.UI, UnityEngine.EventSystems and
// UnityEngine.SceneManagement types that the game's scripts call. Unity itself is not rebuilt.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
    }

    public class UnityEvent : UnityEventBase
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke() => listeners.ToList().ForEach(p => p());
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        private readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => listeners.Add(call);

        public void Invoke(T0 arg0) => listeners.ToList().ForEach(p => p(arg0));
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
        public bool interactable = true;

        /// <summary>A press from the host: refused when hidden or not interactable.</summary>
        public string Press()
        {
            if (!gameObject.activeInHierarchy) return name + " is hidden";
            if (!interactable) return name + " is not interactable";
            onClick.Invoke();
            return null;
        }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Toggle : Behaviour
    {
    }

    public class ScrollRect : Behaviour
    {
        /// <summary>
        /// A plain field here; in Unity it is a property read from and written to the content's
        /// position.
        /// </summary>
        public float verticalNormalizedPosition = 1;
    }
}

namespace UnityEngine.EventSystems
{
    using UnityEngine.Events;

    public enum EventTriggerType
    {
        PointerDown,
        PointerUp
    }

    public class BaseEventData
    {
    }

    public class EventTrigger : Behaviour
    {
        public class TriggerEvent : UnityEvent<BaseEventData>
        {
        }

        public class Entry
        {
            public EventTriggerType eventID;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> triggers = new List<Entry>();

        /// <summary>The host's pointer press or release on this object.</summary>
        public void Execute(EventTriggerType id)
        {
            triggers.Where(p => p.eventID == id).ToList().ForEach(p => p.callback.Invoke(new BaseEventData()));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
    }

    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public static class SceneManager
    {
        /// <summary>
        /// Never raised anywhere in this stub, unlike Unity, which raises it after each scene
        /// loads.
        /// </summary>
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
    }
}

namespace UnityEngine.Serialization
{
}
