using UnityEngine;

/// <summary>
/// 本地整数保存
/// </summary>
public static class LocalStorageMgr
{
    public const string Previously_LoginTime = "Previously_LoginTime";
    public const string Previously_LoginWeek = "Previously_LoginWeek";

    /// <summary>
    /// Flushes to disk on every write.
    /// </summary>
    public static void Save_Int_AB(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Save();
    }

    public static int Get_Int_AB(string key)
    {
        // A missing key reads as 0.
        return PlayerPrefs.GetInt(key, 0);
    }
}
