using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 通用物品奖励界面
/// </summary>
public partial class LevelUpUI_UICtrl : UI_ctrl
{
    private Text Txt_Gold;
    private Text Txt_EventName;
    private Text Txt_TenGetValue;
    private Text Txt_GetValue;
    private Text Txt_TenGold;
    /// <summary>
    /// A double keeps large reward amounts in range.
    /// </summary>
    private double value;
    public override void OnInit()
    {
        base.OnInit();
        // The reward data is filled in OnInit, after the base init.
        SetData();
    }
    public override void OnDestroy()
    {
        base.OnDestroy();
        // On destroy it emits UIEvent_SpecialLeaveQueue with no payload, so listeners can move to
        // the next queued panel.
        UnitySingleton<EventMgr>.Instance.Emit("UIEvent_SpecialLeaveQueue", null);
    }
    void OnClick()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }
    void OnClick_3()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }
    void OnClick_2()
    {
        // OnClick_2 collects gold with false; the other click handlers only close the panel.
        GetGold(false);
    }
    void OnClickBack()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }

    private void SetData()
    {
    }

    private void GetGold(bool isAd)
    {
    }
}
