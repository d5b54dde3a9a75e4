// Stand-in for the PlayerPrefsX plug-in script: int and bool arrays kept in PlayerPrefs, each as one
// string of comma-separated numbers under its key.
using System;
using UnityEngine;

public static class PlayerPrefsX
{
    public static void SetIntArray(string key, int[] intArray)
    {
        PlayerPrefs.SetString(key, string.Join(",", intArray));
    }

    /// <summary>The saved array, or defaultSize copies of defaultValue when the key is absent.</summary>
    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        string saved = PlayerPrefs.GetString(key, null);
        if (saved == null)
        {
            var fresh = new int[defaultSize];
            for (int i = 0; i < defaultSize; i++) fresh[i] = defaultValue;
            return fresh;
        }
        return saved.Length == 0 ? new int[0] : Array.ConvertAll(saved.Split(','), int.Parse);
    }

    public static void SetBoolArray(string key, bool[] boolArray)
    {
        SetIntArray(key, Array.ConvertAll(boolArray, b => b ? 1 : 0));
    }

    public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize)
    {
        return Array.ConvertAll(GetIntArray(key, defaultValue ? 1 : 0, defaultSize), i => i != 0);
    }
}
