using Welmerel.TorlaNix.Script.DataConfig;
using Welmerel.TorlaNix.Script.Language;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A single achievement row; Parent refers back to the list window that owns it.
/// </summary>
public class Item_Achievement_UICtrl : UI_ctrl
{
    /// <summary>
    /// 奖励图片
    /// </summary>
    private Image Img_Icon;
    /// <summary>
    /// 进度条
    /// </summary>
    private Image Img_RewardIcon;

    /// <summary>
    /// 文本
    /// </summary>
    private Slider Slider_Pro;
    private Text Txt_Name;
    private Text Txt_Value;
    private Text Txt_Pro;
    private Text Txt_Get;
    private Text Txt_RewardValue;
    private Text Txt_NorGet;
    private Text Txt_Over;
    /// <summary>
    /// 按钮
    /// </summary>
    private Button Btn_GetReward;
    private Button Btn_NorGet;

    /// <summary>
    /// 黑色遮罩 事件
    /// </summary>
    private Button Img_Base;
    private GameObject Emp_Btn;
    private GameObject Emp_Over;

    achievements CurrData;

    AchievementUI_UICtrl Parent;

    GameObject Img_Red;

    /// <summary>
    /// Num starts at 1 and IsOver starts false.
    /// </summary>
    int Num = 1;
    bool IsOver = false;
}
