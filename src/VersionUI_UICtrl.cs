using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A singleton MonoBehaviour rather than a UI_ctrl, so UI_manager does not open or close it.
/// </summary>
public class VersionUI_UICtrl : UnitySingleton<VersionUI_UICtrl>
{
    public Text VersionValue;
    public Text CurrVersion;
    public Text Title;
    public Text Txt_SkipUpdates;
    public Text Txt_Updates;
    public Button Btn_SkipUpdates;
    public Button Btn_Updates;
    public string Android_url;

    /// <summary>
    /// Android_url is opened as set in the Inspector, on every platform.
    /// </summary>
    void Updates()
    {
        Application.OpenURL(Android_url);
    }
}
