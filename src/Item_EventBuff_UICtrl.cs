/*
 * Counts down one buff's remaining time each frame and shows it as a dark fill over the icon and a
 * mm:ss countdown. SetData must supply the BuffData before the first Update, because ChangeValue
 * reads it straight away. When the time runs out, the buff is removed through BuffHandler and the
 * item destroys itself.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 事件BUFF界面
/// </summary>
public partial class Item_EventBuff_UICtrl : UI_ctrl
{
    private Text Txt_BuffOutTime;
    private Image Img_EventBlack;
    private Image Img_Event;
    private Button Btn_Event;
    private bool IsMove = true;
    private bool IsGo = true;
    private Animator animator;
    private string tips;
    private float CurrValue = 1;
    /// <summary>
    /// 父Key值
    /// </summary>
    public string EventKey { get; set; }
    /// <summary>
    /// 位置
    /// </summary>
    public int posIndex = 0;
    /// <summary>
    /// 数据
    /// </summary>
    private BuffData CurrBuffData;
    public float localX = 0f;
    /// <summary>
    /// 开始更新
    /// </summary>
    public void Update() 
    {
        ChangeValue();
    }
    private float CurrTime = 0;

    /// <summary>
    /// 剩余时间占总时间的比例：黑色遮罩和剩余秒数，到 0 移除 buff
    /// </summary>
    private void ChangeValue()
    {
        if (!IsGo)
            return;
        CurrBuffData.SurplusTime -= Time.deltaTime;
        // Example: SurplusTime 30 of TotalTime 120 gives 0.25, so the mask fills 0.75. Once
        // SurplusTime drops below zero, the ratio is clamped at 0.
        CurrValue = System.Math.Max(0, CurrBuffData.SurplusTime / CurrBuffData.TotalTime);
        Img_EventBlack.fillAmount = 1 - CurrValue;
        // Rounded up to whole seconds, so 0.2 s left still shows 00:01.
        Txt_BuffOutTime.text = System.TimeSpan.FromSeconds((int)System.Math.Ceiling(CurrBuffData.SurplusTime)).ToString(@"mm\:ss");
        if (CurrValue > 0)
            return;
        // Clearing IsGo stops the countdown, so RemoveBuff is not reached again for this item.
        IsGo = false;
        BuffHandler.RemoveBuff(CurrBuffData);
        Destroy(gameObject);
    }

    /// <summary>
    /// 设置显示的 buff
    /// </summary>
    public void SetData(BuffData data)
    {
        CurrBuffData = data;
    }
}
