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
    /// Starts false; nothing reads it.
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
        // base.Awake already binds the components; this binds them again.
        InitComponent();
    }
    /// <summary>
    /// Starts true; nothing reads it.
    /// </summary>
    private bool isFirst = true;
    private Image SetImage;
    private AIBase ai;
}
