/*
 * Stores and reads strings in PlayerPrefs, writing to disk on every save.
 */
using UnityEngine;

/// <summary>
/// 本地键值保存
/// </summary>
public static class SaveLocal
{
    public static void Save(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
        PlayerPrefs.Save();
    }

    public static string Get(string key)
    {
        return PlayerPrefs.GetString(key, "");
    }
}
