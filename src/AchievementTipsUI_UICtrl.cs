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
    /// base.Awake already binds the components; the InitComponent call here binds them again.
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

    //提示显示的秒数
    private const float ShowTime = 3f;

    /// <summary>
    /// 显示达成的成就：名字和描述，重新计时
    /// </summary>
    public void SetData(achievements data)
    {
        Txt_Name.text = ConfigMgr.Instance.GetLanguage(data.acName);
        Txt_Value.text = ConfigMgr.Instance.GetLanguage(data.acDes);
        CurrTime = 0;
    }

    /// <summary>
    /// 显示 ShowTime 秒后自己关闭
    /// </summary>
    private void Update()
    {
        CurrTime += Time.deltaTime;
        if (CurrTime < ShowTime || isOver)
            return;
        isOver = true;
        OnClose();
    }
}
