using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public partial class TurntableUI_UICtrl : UI_ctrl
{
    private Button Btn_Close;
    private Button Btn_Roll;
    private Text Txt_Btn;
    private Text Txt_Times;
    private GameObject Img_ad;
    private Dictionary<int, TurntableData> RewardDic;
    #region  转盘布局
    private TurntableItem[] turntables;
    List<int> RewardLst;
    private int count;
    private Transform Img_Turntable;
    private AnimationCurve animationCurve;
    #endregion
    private Button Img_Black;
    private bool canRoll;
    #region 领取成功弹窗
    private Text Txt_TitleName;
    private Text Txt_PrizeName;
    private Text Txt_PrizeValue;
    private Text Txt_Time;
    private Image Img_PrizeIcon;
    private Image Img_Pro;
    private int CurrTurntablePrizeTime;
    private string PrizeTimeValue;
    #endregion

    /// <summary>
    /// Both arguments are ignored; the handler only refreshes the prize data, passing false.
    /// </summary>
    void CheckPrize(string name, object data)
    {
        GetTurntablePrizeData(false);
    }

    /// <summary>
    /// Does the same as Img_black: the view is removed first, then UIEvent_CheckShowCanGet is
    /// emitted. Keep both handlers matching.
    /// </summary>
    void Btn_CanGet()
    {
        UI_manager.Instance.RemoveUIView(this);
        EventMgr.Instance.Emit("UIEvent_CheckShowCanGet", null);
    }

    void Img_black()
    {
        UI_manager.Instance.RemoveUIView(this);
        EventMgr.Instance.Emit("UIEvent_CheckShowCanGet", null);
    }

    private void GetTurntablePrizeData(bool isRoll)
    {
    }
}
