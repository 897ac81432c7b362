/// <summary>
/// 提示框：key 是语言表 id，文本用飘字挂件显示
/// </summary>
public static class ShowMsgBoxTran
{
    public static void Show(string key)
    {
        // Opens or reuses the MsgBox view. key is parsed as an int before the language lookup, so
        // a key that is not numeric throws.
        UI_manager.Instance.ShowUIView("MsgBox").GetComponent<Item_Tips_UICtrl>().SetValue(ConfigMgr.Instance.GetLanguage(int.Parse(key)));
    }
}
