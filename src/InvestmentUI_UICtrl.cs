using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 窗体类
/// </summary>
public class InvestmentUI_UICtrl : UI_ctrl
{
    private Text Txt_GetValue;

    private Text Txt_Gold;

    private Text Txt_TenGetValue;
    private Text Txt_EventName;

    private Image Img_Title;


    private Button Btn_TenGetReward;
    private Button Btn_GetReward;

    private Button Btn_Close;
    double currGold;
    /// <summary>
    /// Callback used when the window closes.
    /// </summary>
    Action isCloseAction;
    #region ---------- 窗体事件 ----------
    void OnClose()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }
    /// <summary>
    /// Leaving the special queue on destroy frees it even when closing goes around OnClose.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();

        UnitySingleton<EventMgr>.Instance.Emit("UIEvent_SpecialLeaveQueue", null);
    }
    #endregion
}
