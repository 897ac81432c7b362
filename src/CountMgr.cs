/*
 * Keeps counters in PlayerPrefs under keys the caller chooses, through one shared instance.
 */
using UnityEngine;

/// <summary>
/// 按名字记录的计数
/// </summary>
public class CountMgr
{
    public static readonly CountMgr Instance = new CountMgr();

    /// <summary>
    /// 计数加一(true)或清零(false)
    /// </summary>
    public void SetCount(string key, bool value)
    {
        // A key holding 2 becomes 3 with true and 0 with false. A missing key reads as 0, so the
        // first true stores 1.
        PlayerPrefs.SetInt(key, value ? PlayerPrefs.GetInt(key, 0) + 1 : 0);
    }

    /// <summary>
    /// 当前计数，没有记过是 "0"
    /// </summary>
    public string GetCount(string key)
    {
        return PlayerPrefs.GetInt(key, 0).ToString();
    }
}
