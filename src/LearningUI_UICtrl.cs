/*
 * Reward panel for a learning event. SetReward keeps the event's reward and shows its name and the
 * rounded amount; OnClickGet adds that amount to GData.Money and closes the panel. All three close
 * handlers remove the panel in the same way.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 员工学习任务
/// </summary>
public class LearningUI_UICtrl : UI_ctrl
{
    private Text Txt_GetValue;
    private Text Txt_EventName;
    private void CloseView()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }
    private void CloseViewOnBack()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }
    private void CloseViewOnGet()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }

    private double AddGold;

    /// <summary>
    /// 学习事件：名字和奖励金币
    /// </summary>
    public void SetReward(gameEvent ev)
    {
        AddGold = ev.eventRewCount;
        Txt_EventName.text = ConfigMgr.Instance.GetLanguage(ev.eventName);
        // Format "0" rounds the displayed amount to a whole number.
        Txt_GetValue.text = AddGold.ToString("0");
    }

    private void OnClickGet()
    {
        // Adds the amount SetReward stored, then removes the panel.
        ConfigMgr.Instance._gdata.Money += AddGold;
        CloseViewOnGet();
    }
}
