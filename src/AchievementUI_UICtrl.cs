using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 窗体类
/// </summary>
public partial class AchievementUI_UICtrl : UI_ctrl
{
    /// <summary>
    /// 关闭 按钮
    /// </summary>
    private Button Btn_Close;
    /// <summary>
    /// 按钮 事件
    /// </summary>
    private Button Btn_GetBox;
    /// <summary>
    /// 黑色遮罩 事件
    /// </summary>
    private Button Img_Black;

    private Text Txt_BoxValue;

    private Text Txt_Pro;
    private Text Txt_One;

    private Slider Slider_BoxPro;

    private Transform ContentOne;
    private Transform Emp_Box;

    private GameObject Img_Red;
    /// <summary>
    /// Starts false, so the red dot stays hidden until something sets the flag.
    /// </summary>
    private bool IsShowRed = false;

    List<Item_Achievement_UICtrl> OneLst = new List<Item_Achievement_UICtrl>();

    #region ---------- 窗体事件 ----------
    /// <summary>
    /// Tapping the box button does nothing more than run the reward check, so any claim conditions
    /// belong in CheckReward.
    /// </summary>
    private void OnClickGetBox()
    {
        CheckReward();
    }
    #endregion

    private void CheckReward()
    {
    }
}
