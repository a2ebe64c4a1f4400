/*
 * Gives each subclass one shared instance: the cached one, else one found in the scene, else a new
 * GameObject named after the type, and Init runs once per instance.
 */
using UnityEngine;

/// <summary>
/// Monosingleton.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T> {
	private static T instance;
	private bool init;

	public static T Instance {
		get {
			instance = instance ?? FindObjectOfType(typeof(T)) as T;
			instance = instance ?? (new GameObject(typeof(T).ToString(), typeof(T))).GetComponent<T>();

			if (!instance.init) {
				instance.Init();
			}
			return instance;
		}
	}
	protected virtual void Init () {
		init = true;
	}
	private void OnApplicationQuit () {
		instance=null;
	}
}
