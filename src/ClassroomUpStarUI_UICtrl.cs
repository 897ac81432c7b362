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
    /// Reward multiplier, starting at one.
    /// </summary>
    private int times = 1;
    #region ---------- 窗体事件 ----------
    void CloseUI()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }
    /// <summary>
    /// Leaving the special queue on destroy frees it however the window was closed.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();

        UnitySingleton<EventMgr>.Instance.Emit("UIEvent_SpecialLeaveQueue", null);
    }
    /// <summary>
    /// The close button and the backdrop both remove the window the same way.
    /// </summary>
    private void OnClickClose()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }
    private void OnClickBlack()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }
    #endregion
}
