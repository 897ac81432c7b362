/*
 * Extension helpers for strings and GameObjects.
 */
using UnityEngine;

/// <summary>
/// 扩展方法
/// </summary>
public static class Extensions
{
    public static bool IsNilOrEmpty(this string str)
    {
        return string.IsNullOrEmpty(str);
    }

    /// <summary>
    /// 只在状态不同的时候才设置
    /// </summary>
    public static void SetActiveEx(this GameObject obj, bool value)
    {
        // activeSelf ignores parents, so an object that is inactive only through its parent still
        // counts as active here.
        if (obj.activeSelf != value)
            obj.SetActive(value);
    }
}
