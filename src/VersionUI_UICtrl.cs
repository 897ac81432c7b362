/*
 * Version update panel: Start polls each frame until ConfigMgr holds save data, then fills the
 * title and both button texts from the language table; Updates opens the address in Android_url.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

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
    /// 语言表建好(开始读存档，_gdata 有了；读失败也一样)后，文本取语言表
    /// </summary>
    private IEnumerator Start()
    {
        while (ConfigMgr.Instance._gdata == null)
            yield return null;
        Title.text = ConfigMgr.Instance.GetLanguage(101400);
        Txt_Updates.text = ConfigMgr.Instance.GetLanguage(101401);
        Txt_SkipUpdates.text = ConfigMgr.Instance.GetLanguage(101402);
    }

    void Updates()
    {
        Application.OpenURL(Android_url);
    }
}
