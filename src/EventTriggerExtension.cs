/*
 * Adds a parameterless callback to a Unity EventTrigger, reusing the first entry for that trigger
 * type or appending a new one.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
/// <summary>
/// Warning : Only use before start
/// </summary>
public static class EventTriggerExtension {
	public static void AddListener (this EventTrigger eventTr, EventTriggerType type, System.Action listener) {
		EventTrigger.Entry matchingEntry = null;

		matchingEntry = eventTr.triggers.FirstOrDefault(p => p.eventID == type);
		if (matchingEntry == null) {
			matchingEntry = new EventTrigger.Entry();
			eventTr.triggers.Add (matchingEntry);
		}
		matchingEntry.eventID = type;
		// The event data is ignored, and each call adds another wrapper, so adding one listener
		// twice runs it twice.
		matchingEntry.callback.AddListener((p) =>
			{
				listener();
			});
	}
}
