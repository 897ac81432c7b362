using UnityEngine;

/// <summary>
/// 按名字记录的计数
/// </summary>
public class CountMgr
{
    public static readonly CountMgr Instance = new CountMgr();

    public void SetCount(string key, bool value)
    {
        PlayerPrefs.SetString(key, value ? "1" : "0");
    }

    public string GetCount(string key)
    {
        return PlayerPrefs.GetString(key, "0");
    }
}
