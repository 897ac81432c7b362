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
    /// Set from outside through CheckISClose; false by default.
    /// </summary>
    private bool isCloseQueue = false;


    private int times;

    /// <summary>
    /// Records whether closing this window should also release the popup queue.
    /// </summary>
    public void CheckISClose(bool isClose)
    {
        isCloseQueue = isClose;
    }

    #region ---------- 调用 事件 ----------
    /// <summary>
    /// Plays the gold-drop sound and a 2.5 second effect at the UI origin.
    /// </summary>
    void ShowGetEff()
    {
        //获取音频
        UnitySingleton<SoundMgr>.Instance.play_one_shot("Sounds/GoldDown.mp3", false);
        //获取动画
        UnitySingleton<EffectMgr>.Instance.ShowEffToUI("effects_3", new Vector3(0, 0, 0), 2.5f);
    }
    /// <summary>
    /// Event callback: the event name and data are ignored, and the gold amount is checked again
    /// whenever the add event fires.
    /// </summary>
    void AddGoldOver(string event_name, System.Object udata)
    {
        CheckAddGold();
    }
    #endregion


    #region ---------- 窗体事件 ----------
    /// <summary>
    /// The click only forwards to GetReward, so claiming logic stays in one place.
    /// </summary>
    private void OnClickGetReward()
    {
        GetReward();
    }
    #endregion

    private void CheckAddGold()
    {
    }

    private void GetReward()
    {
    }
}
