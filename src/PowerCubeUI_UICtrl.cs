/*
 * Power cube event dialog. SetReward copies the event's reward count, name and button text into
 * the view. Claiming adds that gold to GData and closes the view, so SetReward must run before the
 * claim button is used.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerCubeUI_UICtrl : UI_ctrl
{
    MapCreator mapCreator;

    /// <summary>
    /// UI
    /// </summary>
    private Button Btn_Close;
    private Button Btn_GetReward;
    private Button Img_Black;
    private Text Txt_Gold;
    private Text Txt_GetValue;
    private Text Txt_EventName;

    void Close()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }

    void Close2()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }

    private double AddGold;

    /// <summary>
    /// 能量方块事件：名字、奖励金币和领取按钮的文字
    /// </summary>
    public void SetReward(gameEvent ev)
    {
        // Stored for OnClickGetReward; if SetReward is never called, the claim adds 0.
        AddGold = ev.eventRewCount;
        Txt_EventName.text = ConfigMgr.Instance.GetLanguage(ev.eventName);
        Txt_Gold.text = AddGold.ToString("0");
        Txt_GetValue.text = ConfigMgr.Instance.GetLanguage(ev.btnText);
    }

    void OnClickGetReward()
    {
        ConfigMgr.Instance._gdata.Money += AddGold;
        // Close and Close2 both just remove this view.
        Close();
    }
}
