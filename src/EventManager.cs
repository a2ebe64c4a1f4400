/*
 * Keeps a name-to-UnityEvent table on a scene singleton, so publishers and subscribers meet by
 * name. The enum overloads pass the member name from ToString, so an enum caller and a string
 * caller using the same text reach one event. Init builds or empties the table, and the Instance
 * getter runs it on first access.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class EventManager : MonoSingleton<EventManager> {
    /// <summary>
    /// Holds one UnityEvent per name, and every listener added under that name joins the same
    /// event.
    /// </summary>
    private Dictionary<string, UnityEvent> eventDictionary;
    public static void AddListener (System.Enum enu, UnityAction listener) {
        string actionName = enu.ToString ();
        AddListener (actionName, listener);
    }
    public static void AddListener (string actionName, UnityAction listener) {
        UnityEvent thisEvent = null;
        if (Instance.eventDictionary.TryGetValue (actionName, out thisEvent)) {
            thisEvent.AddListener (listener);
        } else {
            thisEvent = new UnityEvent ();
            thisEvent.AddListener (listener);
            Instance.eventDictionary.Add (actionName, thisEvent);
        }
    }
    /// <summary>
    /// Drops the whole event for the name along with all its listeners, not just one listener, and
    /// an unknown name does nothing.
    /// </summary>
    public static void RemoveActionListener (string name) {
        UnityEvent thisEvent = null;
        if (Instance.eventDictionary.TryGetValue (name, out thisEvent)) {
            Instance.eventDictionary.Remove (name);
        }
    }
    public static bool IsContainEvents (string name) {
        if (name == null) {
            Debug.LogError ("Event name == null");
            return false;
        }
        if (Instance.eventDictionary.ContainsKey (name)) {
            return true;
        } else {
            return false;
        }
    }
    public static void TriggerAction (System.Enum enu) {
        TriggerAction (enu.ToString ());
    }
    public static void TriggerAction (string name) {
        // A missing name is only logged, not thrown, so triggering before any AddListener is a
        // no-op apart from the error log.
        if (!IsContainEvents (name)) {
            Debug.LogError (string.Format ("Event manager do not contain Event with name <color = blue>{0} </color>", name));
            return;
        }
        UnityEvent thisEvent = null;
        if (Instance.eventDictionary.TryGetValue (name, out thisEvent)) {
            thisEvent.Invoke ();
        }
    }
    protected override void Init () {
        base.Init ();
        if (eventDictionary == null) {
            eventDictionary = new Dictionary<string, UnityEvent> ();
        } else {
            eventDictionary.Clear ();
        }
    }
}
