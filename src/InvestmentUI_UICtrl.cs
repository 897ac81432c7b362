/*
 * Shows an investor event. SetReward stores the event, takes eventRewCount as the gold, and sets
 * the name and both button labels from the language table. The normal button pays the gold once,
 * and the video button pays it btn2RewX times inside the video callback. Paying closes the panel,
 * and OnDestroy emits "UIEvent_SpecialLeaveQueue" on every close.
 */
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
    /// <summary>
    /// Set only by SetReward. Until SetReward runs it is 0, and a claim pays nothing.
    /// </summary>
    double currGold;
    /// <summary>
    /// Close callback; nothing sets or calls it.
    /// </summary>
    Action closeAction;
    #region ---------- 窗体事件 ----------
    void OnClose()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }
    public override void OnDestroy()
    {
        base.OnDestroy();

        UnitySingleton<EventMgr>.Instance.Emit("UIEvent_SpecialLeaveQueue", null);
    }
    #endregion

    private gameEvent CurrEvent;

    /// <summary>
    /// 投资人事件：名字、奖励金币和两个领取按钮的文字
    /// </summary>
    public void SetReward(gameEvent ev)
    {
        CurrEvent = ev;
        currGold = ev.eventRewCount;
        Txt_EventName.text = ConfigMgr.Instance.GetLanguage(ev.eventName);
        Txt_Gold.text = currGold.ToString("0");
        Txt_GetValue.text = ConfigMgr.Instance.GetLanguage(ev.btnText);
        Txt_TenGetValue.text = ConfigMgr.Instance.GetLanguage(ev.btn2Text);
    }

    void OnClickGetReward()
    {
        GetReward(1);
    }

    /// <summary>
    /// 看完激励视频按 btn2RewX 倍领取
    /// </summary>
    void OnClickTenGetReward()
    {
        // The multiplier is read from the stored event when the callback runs.
        VideoUI_UICtrl.ShowVideo(() => GetReward(CurrEvent.btn2RewX));
    }

    void GetReward(int times)
    {
        // For example, 500 gold with a multiplier of 2 adds 1000.
        ConfigMgr.Instance._gdata.Money += currGold * times;
        OnClose();
    }
}
