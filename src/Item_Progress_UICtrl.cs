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

    /// <summary>
    /// 开始计时：进度条在 time 秒内走满，走满后隐藏
    /// </summary>
    public void SetTime(float time)
    {
        ProgressTime = time;
        CurrTime = 0;
        BeginTime = true;
        gameObject.SetActive(true);
    }

    private void Update()
    {
        if (!BeginTime)
            return;
        CurrTime += Time.deltaTime;
        Img_Progress.fillAmount = System.Math.Min(CurrTime / ProgressTime, 1);
        Txt_Value.text = (int)(Img_Progress.fillAmount * 100) + "%";
        if (CurrTime >= ProgressTime)
        {
            BeginTime = false;
            gameObject.SetActive(false);
        }
    }
}
