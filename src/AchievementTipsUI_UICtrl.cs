using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 窗体类
/// </summary>
public partial class AchievementTipsUI_UICtrl : UI_ctrl
{
    private RectTransform Emp_Tip;
    /// <summary>
    /// 关闭 按钮
    /// </summary>
    private Button Btn_Tip;

    private Image Img_Icon;

    private Text Txt_Name;
    private Text Txt_Value;


    /// <summary>
    /// 当前 时间
    /// </summary>
    private float CurrTime = 0;
    /// <summary>
    /// 是否 结束
    /// </summary>
    private bool isOver = false;

    private achievements currData;

    /// <summary>
    /// Components are looked up during Awake, so the base setup has to run before InitComponent.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        InitComponent();
    }

    #region ---------- 窗体事件 ----------
    /// <summary>
    /// 关闭 窗体
    /// </summary>
    void OnClose()
    {
        // Removal goes through the shared UI manager, which owns the lifetime of this panel.
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }
    #endregion
}
