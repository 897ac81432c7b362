using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 通用进度条
/// </summary>
public partial class Item_Progress_UICtrl : UI_ctrl
{
    private float ProgressTime;
    private float CurrTime;
    /// <summary>
    /// Stays false until a timer starts, so no progress is counted before that.
    /// </summary>
    private bool BeginTime = false;
    private Image Img_Progress;
    private Image Img_Progress2;
    private Text Txt_Value;
    private RectTransform Root;
    private Camera UICamera;
    public override void Awake()
    {
        base.Awake();
        // Components are looked up in Awake, so the image and text fields are set before the timer
        // starts.
        InitComponent();
    }
    /// <summary>
    /// True until the first pass through the code that reads it.
    /// </summary>
    private bool isFirst = true;
    private Image SetImage;
    private AIBase ai;
}
