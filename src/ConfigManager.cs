using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Config manager use to read data from local config
/// </summary>
public class ConfigManager : MonoBehaviour {
	/// <summary>
	/// Dictionary ontain config data
	/// </summary>
	static Dictionary<string, string> Data;

	public string jsonShow;
	public GameObject obj;

	private void Start () {
		ObjectToJson(obj);
	}
	private void Awake () {
		// Data is static and created only when still null, so every instance shares one dictionary
		// and a later Awake keeps its entries.
		if (Data == null ) {
			Data = new Dictionary<string, string>();
		}
	}

	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Checks whether data for the hash is already present
	/// </summary>
	public static void LoadData (string hash, string settingName) {
		// Data exists only after some instance has run Awake; calling this earlier throws.
		if (Data.ContainsKey(hash)) {
			return;
		} 
	}
	/// <summary>
	/// Reads the config.
	/// </summary>
	/// <returns>The config.</returns>
	/// <param name="str">Json text of the config</param>
	public static T[] ReadConfig <T>(string str) {
		return GSFUJsonHelper.JsonArray<T>(str);
	}

	public void ObjectToJson (GameObject ob) {
		JsonUtility.ToJson(ob);
	}
}
