/*
 * Shows the reward for a classroom star-up event. SetReward stores the event, takes eventRewCount
 * as the gold, and shows both the normal amount and the btn2RewX multiple. The normal button pays
 * AddGold × times with times at its default of 1. The video button sets times to btn2RewX inside
 * the video callback before paying. Every close path ends in OnDestroy, which emits
 * "UIEvent_SpecialLeaveQueue".
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 窗体类
/// </summary>
public class ClassroomUpStarUI_UICtrl : UI_ctrl
{
    private Text Txt_EventName;
    private Text Txt_Value;
    private Text Txt_Gold;

    private Text Txt_NorValue;
    private Text Txt_GetTenValue;

    private Button Btn_NorGet;
    private Button Btn_GetRewardTen;

    private Button Btn_Close;

    private Button Img_Black;

    private double AddGold;

    void ShowGetEff()
    {
        //获取音频
        UnitySingleton<SoundMgr>.Instance.play_one_shot("Sounds/GoldDown.mp3", false);
        //获取动画
        UnitySingleton<EffectMgr>.Instance.ShowEffToUI("effects_3", new Vector3(0, 0, 0), 2.5f);
    }

    /// <summary>
    /// Defaults to 1 for the normal claim. For example, an eventRewCount of 200 with btn2RewX 3
    /// pays 200 normally or 600 after a video.
    /// </summary>
    private int times = 1;
    #region ---------- 窗体事件 ----------
    void CloseUI()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }
    public override void OnDestroy()
    {
        base.OnDestroy();

        // Emitted on every destroy, whether or not gold was claimed.
        UnitySingleton<EventMgr>.Instance.Emit("UIEvent_SpecialLeaveQueue", null);
    }
    private void OnClickClose()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }
    private void OnClickBlack()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }
    #endregion

    private gameEvent CurrEvent;

    /// <summary>
    /// 教室升星事件的奖励：表里的 eventRewCount，多倍领取是 btn2RewX 倍
    /// </summary>
    public void SetReward(gameEvent ev)
    {
        CurrEvent = ev;
        AddGold = ev.eventRewCount;
        Txt_EventName.text = ConfigMgr.Instance.GetLanguage(ev.eventName);
        Txt_NorValue.text = AddGold.ToString("0");
        Txt_GetTenValue.text = (AddGold * ev.btn2RewX).ToString("0");
    }

    private void OnClickNorGet()
    {
        GetReward();
    }

    /// <summary>
    /// 看完激励视频按 btn2RewX 倍领取
    /// </summary>
    private void OnClickGetRewardTen()
    {
        VideoUI_UICtrl.ShowVideo(() =>
        {
            // times changes only once the video callback runs, so the larger payout can't happen
            // without it.
            times = CurrEvent.btn2RewX;
            GetReward();
        });
    }

    /// <summary>
    /// 加 AddGold×times 金币，播特效后关闭
    /// </summary>
    private void GetReward()
    {
        // AddGold comes from SetReward, so SetReward must run before either claim. Otherwise 0 is
        // paid.
        ConfigMgr.Instance._gdata.Money += AddGold * times;
        ShowGetEff();
        CloseUI();
    }
}
