using UnityEngine;

/// <summary>
/// 提示框
/// </summary>
public static class ShowMsgBoxTran
{
    public static void Show(string key)
    {
        Debug.LogWarning(key);
    }
}
