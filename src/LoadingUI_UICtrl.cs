/*
 * Loading screen singleton whose slider follows ConfigMgr's count of loaded data lists. Go starts
 * tracking, and SetOver(true) marks loading as finished and stops tracking. Update moves the shown
 * value toward the target by at most one full bar per second and hides the screen once the bar is
 * full after loading has finished.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 加载页
/// </summary>
public class LoadingUI_UICtrl : UnitySingleton<LoadingUI_UICtrl>
{
    public GameObject Txt_Warning;
    public Button Btn_JumpLeisureSubject;
    public Slider Slider_Progress;
    public Text Txt_Progress;
    public Text Txt_StartGame;
    public Image Img_Logo;
    public Image Img_LittleMan;
    public Button Btn_Begin;
    public Transform Emp_Loading;
    public Text Txt_Tips;
    public Text Txt_;
    private float value = 0;
    private float progress = 0;
    private bool StartGo = false;
    private bool isOver = false;
    public Button Btn_Anim;
    public Sprite[] sprites;
    private int index = 0;
    private float OutTime = 0;
    /// <summary>
    /// 开场动画
    /// </summary>
    private GameObject opening;
    private int LanguageID;
    public bool isHor = false;
    public void Go()
    {
        StartGo = true;
    }
    public void SetOver(bool value)
    {
        isOver = value;
        StartGo = false;
    }
    /// <summary>
    /// 播放音乐
    /// </summary>
    private int SoundId = 0;

    /// <summary>
    /// 进度条跟着已加载数量走，加载完成后拉满并关掉加载页
    /// </summary>
    private void Update()
    {
        // Skipped while the total is 0; e.g. 30 of 120 lists gives 0.25.
        if (StartGo && ConfigMgr.Instance.TotalDataLstNum > 0)
            progress = (float)ConfigMgr.Instance.CurrDataLstNum / ConfigMgr.Instance.TotalDataLstNum;
        if (isOver)
            progress = 1;
        // The value rises by at most deltaTime per frame and never exceeds progress, e.g. going
        // from 0.2 to 1 takes at least 0.8 s.
        value = System.Math.Min(progress, value + Time.deltaTime);
        Slider_Progress.value = value;
        // Truncated, so 0.999 shows 99%.
        Txt_Progress.text = (int)(value * 100) + "%";
        // The screen hides only when loading has finished and the bar is full, so the bar is seen
        // reaching 100%.
        if (isOver && value >= 1)
            gameObject.SetActive(false);
    }
}
