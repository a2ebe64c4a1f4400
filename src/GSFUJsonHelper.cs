/*
 * Parses a top-level JSON array with Unity's JsonUtility, which reads only objects, by wrapping it
 * in one first.
 */
using System;
using UnityEngine;

public class GSFUJsonHelper
{
    public static T[] JsonArray<T>(string json)
    {
        // The key must match the Wrapper field name.
        var adjustedJson = $"{{ \"array\": {json}}}";

        Wrapper<T> wrapper = JsonUtility.FromJson<Wrapper<T>>(adjustedJson);
        return wrapper.array;
    }

    [Serializable]
    private class Wrapper<T>
    {
        public T[] array = new T[0];
    }
}
