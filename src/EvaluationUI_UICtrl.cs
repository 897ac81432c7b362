using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 窗体类
/// </summary>
public class EvaluationUI_UICtrl : UI_ctrl
{
    private Text Txt_EventName;
    private Text Txt_GetValue;

    private Button[] btns;
    private Image[] stars;

    private Button Btn_GetReward;

    private GameObject Emp_AddGold;
    private Text Txt_Gold;

    private Button Img_Close;

    private bool isEvaluation = false;

    double GetGold;

    #region ---------- 窗体事件 ----------
    /// <summary>
    /// 评价按钮走 ChangeUI
    /// </summary>
    public override void OnInit()
    {
        base.OnInit();
        Btn_GetReward.onClick.AddListener(() => StartCoroutine(ChangeUI()));
    }
    IEnumerator ChangeUI()
    {
        CountMgr.Instance.SetCount("RateToStar", true);
        yield return null;
        string Key = CountMgr.Instance.GetCount("FormSttingID");
        if (Key.Equals("0") == false)
        {
            string SelfGameUrl = "market://details?id=YOUR_APP_PACKAGE";
#if UNITY_ANDROID
            SelfGameUrl = "market://details?id=YOUR_APP_PACKAGE";
#elif UNITY_IOS
    SelfGameUrl = "itms-apps://itunes.apple.com/app/idYOUR_APP_ID";
#endif
            if (Key.EndsWith("=") == true)
            {
                key_dataMgr.Instance().InvokeJumpModeMarket(SelfGameUrl);
            }
            else
            {
                key_dataMgr.Instance().InvokeJumpMode(SelfGameUrl);
            }
        }
        uiManager.RemoveUIView(this);
    }
    public override void OnDestroy()
    {
        base.OnDestroy();

        UnitySingleton<EventMgr>.Instance.Emit("UIEvent_SpecialLeaveQueue", null);
    }
    private void OnClickClose()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }
    #endregion
}
