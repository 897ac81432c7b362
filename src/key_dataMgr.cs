/*
 * Opens a URL through Unity's Application.OpenURL. Both methods do exactly the same thing.
 */
using UnityEngine;

/// <summary>
/// 跳转应用市场或网页
/// </summary>
public class key_dataMgr
{
    /// <summary>
    /// One shared instance, reached through Instance().
    /// </summary>
    private static readonly key_dataMgr instance = new key_dataMgr();

    public static key_dataMgr Instance()
    {
        return instance;
    }

    /// <summary>
    /// 跳应用市场的页面
    /// </summary>
    public void InvokeJumpModeMarket(string url)
    {
        Application.OpenURL(url);
    }

    /// <summary>
    /// 打开网页
    /// </summary>
    public void InvokeJumpMode(string url)
    {
        Application.OpenURL(url);
    }
}
