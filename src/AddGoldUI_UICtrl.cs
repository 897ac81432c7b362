/*
 * Offers one minute of revenue as gold. OnInit reads the amount and the past-claim count from
 * GData and listens for "UIEvent_AddGoldOver" to read them again. GetReward adds the gold to Money
 * and MoneyAccumulate and bumps the claim count. It also records quest and achievement progress,
 * emits "UIEvent_AddGetGold" with the shown amount, and closes. OnDestroy emits
 * "UIEvent_CloseAddGoldUI" on every close, and emits "UIEvent_SpecialLeaveQueue" only if
 * CheckISClose(true) was called.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 窗体类
/// </summary>
public partial class AddGoldUI_UICtrl : UI_ctrl
{
    /// <summary>
    /// 文本
    /// </summary>
    private Text Txt_Tips;
    private Text Txt_Time;
    private Text Txt_GetValue;
    private Text Txt_TenGetValue;
    private Text Txt_EventName;
    private Text Txt_Gold;

    private Image Img_Progress;
    private Image Img_TenGetReward;

    private Button Btn_TenGetReward;
    private Button Btn_GetReward;
    /// <summary>
    /// 黑色遮罩 事件
    /// </summary>
    private Button Img_Black;
    /// <summary>
    /// 超时提示
    /// </summary>
    private GameObject Emp_TimeOut;
    /// <summary>
    /// 增量 提示
    /// </summary>
    private GameObject Emp_AddGold;
    /// <summary>
    /// 特效 
    /// </summary>
    private GameObject Img_Light;
    /// <summary>
    /// 动画
    /// </summary>
    private Animator animator;

    private UI_manager uI_Manager;

    private double addGold = 0;

    /// <summary>
    /// The opener sets this through CheckISClose. It decides whether destroying the panel also
    /// emits the queue-leave event.
    /// </summary>
    private bool isCloseQueue = false;


    /// <summary>
    /// The claim count as read at the last CheckAddGold. GetReward writes times + 1 from this
    /// snapshot.
    /// </summary>
    private int times;

    public void CheckISClose(bool isClose)
    {
        isCloseQueue = isClose;
    }

    #region ---------- 调用 事件 ----------
    void ShowGetEff()
    {
        //获取音频
        UnitySingleton<SoundMgr>.Instance.play_one_shot("Sounds/GoldDown.mp3", false);
        //获取动画
        UnitySingleton<EffectMgr>.Instance.ShowEffToUI("effects_3", new Vector3(0, 0, 0), 2.5f);
    }
    /// <summary>
    /// Reading the values again on this event keeps the offer in step with current revenue while
    /// the panel is open.
    /// </summary>
    void AddGoldOver(string event_name, System.Object udata)
    {
        CheckAddGold();
    }
    #endregion


    #region ---------- 窗体事件 ----------
    private void OnClickGetReward()
    {
        GetReward();
    }
    #endregion

    public override void OnInit()
    {
        base.OnInit();
        CheckAddGold();
        // The listener is added after the first CheckAddGold, so the initial values come from
        // OnInit itself.
        UnitySingleton<EventMgr>.Instance.AddListener("UIEvent_AddGoldOver", AddGoldOver);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        UnitySingleton<EventMgr>.Instance.RemoveListener("UIEvent_AddGoldOver", AddGoldOver);
        // This is emitted whether or not the reward was claimed.
        UnitySingleton<EventMgr>.Instance.Emit("UIEvent_CloseAddGoldUI", null);
        if (isCloseQueue)
            UnitySingleton<EventMgr>.Instance.Emit("UIEvent_SpecialLeaveQueue", null);
    }

    /// <summary>
    /// 奖励 = 一分钟的收入；显示已加钱次数
    /// </summary>
    private void CheckAddGold()
    {
        GData gdata = ConfigMgr.Instance._gdata;
        times = gdata.CurrAddGoldTime;
        // The amount is fixed here. GetReward pays exactly this value until the next CheckAddGold.
        addGold = gdata.CurrminRevenue;
        // The "0" format rounds for display only, so 12.6 shows "13" but 12.6 is paid.
        Txt_GetValue.text = addGold.ToString("0");
        Txt_Time.text = times.ToString();
    }

    /// <summary>
    /// 领取：加金币、次数加一、播特效、关闭
    /// </summary>
    private void GetReward()
    {
        GData gdata = ConfigMgr.Instance._gdata;
        gdata.Money += addGold;
        gdata.MoneyAccumulate += addGold;
        // For example, a snapshot of 4 stores 5.
        gdata.CurrAddGoldTime = times + 1;
        ConfigMgr.Instance.AddQuestValue(1, 1);
        ConfigMgr.Instance.CheckAchievement();
        ShowGetEff();
        // Listeners receive the already formatted string, such as "+13".
        UnitySingleton<EventMgr>.Instance.Emit("UIEvent_AddGetGold", "+" + addGold.ToString("0"));
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }
}
