/*
 * Shows a pending game event as a clickable icon with its localized name and reward. SetData keeps
 * only the event id. A click looks that id up again in ConfigMgr._gameEvent, opens the panel that
 * matches the event's eventTarget, emits UIEvent_CloseInsert and destroys the icon.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 通用物品
/// </summary>
public partial class Item_InsertEvent_UICtrl : UI_ctrl
{
    private Button Btn_EventIco;
    private Image Img_EventTime;
    private Image Img_EventIco;
    private Text Txt_EventName;
    private Button Img_BG;
    private Text Txt_EventValue;
    private string EventKey;
    private string EventTIps;
    private Animator animator;
    private GameObject Img_Finger;
    private string titleIcoName;
    private int index;
    private double GetFatherGold;
    private float currTime;
    private float MaxTime;
    private float CurrSecTime;
    private bool isGo;
    private void PlayAudio()
    {
        UnitySingleton<SoundMgr>.Instance.play_one_shot("Sounds/UIOnClick.mp3", false);
    }
    private void ClickEvent()
    {
        // Passes false to OnClickEvent; the event's panel opens the same either way.
        OnClickEvent(false);
    }

    /// <summary>
    /// 打开这个事件的界面（eventTarget 1..5），事件图标收起
    /// </summary>
    private void OnClickEvent(bool isAd)
    {
        PlayAudio();
        gameEvent ev = ConfigMgr.Instance._gameEvent.Find(e => e.id == EventKey);
        UI_manager ui = UnitySingleton<UI_manager>.Instance;
        // eventTarget picks the panel: 1, 2, 3 and 5 receive the event through SetReward, and 4
        // opens the level-up panel. With any other value no panel opens, but the icon still
        // closes.
        switch (ev.eventTarget)
        {
            case 1: ui.ShowUIView<InvestmentUI_UICtrl>().SetReward(ev); break;
            case 2: ui.ShowUIView<LearningUI_UICtrl>().SetReward(ev); break;
            case 3: ui.ShowUIView<PowerCubeUI_UICtrl>().SetReward(ev); break;
            // LevelUpUI_UICtrl reads its event from the current map's CurrFloorEvent in its own
            // OnInit, so the id is stored before ShowUIView.
            case 4: ConfigMgr.Instance._gdata.getCurMap().CurrFloorEvent = ev.id; ui.ShowUIView<LevelUpUI_UICtrl>(); break;
            case 5: ui.ShowUIView<ClassroomUpStarUI_UICtrl>().SetReward(ev); break;
        }
        UnitySingleton<EventMgr>.Instance.Emit("UIEvent_CloseInsert", null);
        Destroy(gameObject);
    }

    /// <summary>
    /// 显示事件的名字和奖励
    /// </summary>
    public void SetData(gameEvent ev)
    {
        EventKey = ev.id;
        Txt_EventName.text = ConfigMgr.Instance.GetLanguage(ev.eventName);
        // Format "0" rounds to a whole number, e.g. 1234.6 shows 1235.
        Txt_EventValue.text = ev.eventRewCount.ToString("0");
    }
}
