using UnityEngine;

/// <summary>
/// 跳转应用市场或网页
/// </summary>
public class key_dataMgr
{
    private static readonly key_dataMgr instance = new key_dataMgr();

    public static key_dataMgr Instance()
    {
        return instance;
    }

    public void InvokeJumpModeMarket(string url)
    {
        Application.OpenURL(url);
    }

    public void InvokeJumpMode(string url)
    {
        Application.OpenURL(url);
    }
}
