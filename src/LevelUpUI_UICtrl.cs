/*
 * Reward panel for the floor event stored on the current map. OnInit reads the event id saved in
 * CurrFloorEvent and shows the base reward and the multiplied reward with their button labels.
 * GetGold either adds the base amount at once or, after a rewarded video, adds the multiplied
 * amount; either way it then closes the panel. Destroying the panel emits
 * UIEvent_SpecialLeaveQueue.
 */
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
    private double value;
    public override void OnInit()
    {
        base.OnInit();
        SetData();
    }
    public override void OnDestroy()
    {
        base.OnDestroy();
        // Emitted whenever the panel is destroyed, whichever button closed it.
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
        // OnClick_2 collects gold with false and OnClickTen with true; the other click handlers
        // only close the panel.
        GetGold(false);
    }
    void OnClickBack()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }

    private gameEvent CurrEvent;

    /// <summary>
    /// 本层记下的楼层事件：名字、奖励金币（多倍 btn2RewX）和按钮文字
    /// </summary>
    private void SetData()
    {
        // Nothing is passed in, so the id has to be on the current map before the panel opens.
        string id = ConfigMgr.Instance._gdata.getCurMap().CurrFloorEvent;
        CurrEvent = ConfigMgr.Instance._gameEvent.Find(e => e.id == id);
        value = CurrEvent.eventRewCount;
        Txt_EventName.text = ConfigMgr.Instance.GetLanguage(CurrEvent.eventName);
        Txt_Gold.text = value.ToString("0");
        // Example: reward 500 with btn2RewX 3 shows 1500.
        Txt_TenGold.text = (value * CurrEvent.btn2RewX).ToString("0");
        Txt_GetValue.text = ConfigMgr.Instance.GetLanguage(CurrEvent.btnText);
        Txt_TenGetValue.text = ConfigMgr.Instance.GetLanguage(CurrEvent.btn2Text);
    }

    void OnClickTen()
    {
        GetGold(true);
    }

    /// <summary>
    /// 领取奖励后关闭；isAd 时先看激励视频，按 btn2RewX 倍领取
    /// </summary>
    private void GetGold(bool isAd)
    {
        if (!isAd)
        {
            ConfigMgr.Instance._gdata.Money += value;
            OnClick();
            return;
        }
        // Gold is added only inside the video callback, so the panel stays open until the video
        // reports back.
        VideoUI_UICtrl.ShowVideo(() =>
        {
            ConfigMgr.Instance._gdata.Money += value * CurrEvent.btn2RewX;
            OnClick();
        });
    }
}
