using UnityEngine;

public static class Achiv
{
    /// <summary>
    /// Counts each event by type in PlayerPrefs, under "Achiv" and the type's name.
    /// </summary>
    public static void Send(CommonEnums.AchivType type)
    {
        string key = "Achiv" + type;
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + 1);
    }
}
