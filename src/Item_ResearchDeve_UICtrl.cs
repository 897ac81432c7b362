/*
 * Shows the single research in progress and offers a video to finish it at once. Every frame
 * Update searches ConfigMgr.GetResearchPays for the entry marked isDoing, switches between the
 * active and empty backgrounds, and shows that entry's name and day count. OnClickUpSpeed starts a
 * coroutine that waits for the video callback and then adds the remaining days.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class Item_ResearchDeve_UICtrl : UI_ctrl
{
    private GameObject Img_NotCanBG;
    private GameObject Img_BG;
    private GameObject Img_Ad;
    private GameObject Img_Time;
    private Image Img_Ico;
    private Image Img_Pro;
    private Text Txt_Level;
    private Text Txt_Name;
    private Text Txt_Value;
    private Text Txt_Up;
    private Text Txt_Time;
    private Button Btn_UpLevel;
    private Button Img_ProBase;
    public DProjectPay CurrDProjectPay;
    public projectPro CurrData;
    private List<projectPay> projectPays;
    private string buttonName;
    private int CurrTime = 0;
    private Animation animation;
    private byte CurrState;
    private float GoodsTime;
    public override void Awake()
    {
        base.Awake();
        InitComponent();
    }
    public void OnClickUpSpeed()
    {
        StartCoroutine(OnClickUpSpeed2());
    }

    /// <summary>
    /// 看完激励视频，正在做的研究直接做完
    /// </summary>
    private System.Collections.IEnumerator OnClickUpSpeed2()
    {
        // The research is captured before the video plays, so the days go to the one shown at the
        // click, even though Update keeps replacing CurrDProjectPay.
        DProjectPay pay = CurrDProjectPay;
        bool isOver = false;
        VideoUI_UICtrl.ShowVideo(() => isOver = true);
        // Yields one frame at a time until the video callback sets isOver.
        while (!isOver)
            yield return null;
        // Example: currTime 3 of targetTime 10 adds the 7 missing days.
        ConfigMgr.Instance.AddResearchDays(pay, pay.targetTime - pay.currTime);
    }

    /// <summary>
    /// 显示正在做的研究和它的天数，没有就显示不能加速的底
    /// </summary>
    private void Update()
    {
        CurrDProjectPay = ConfigMgr.Instance.GetResearchPays().Find(p => p.isDoing);
        Img_BG.SetActive(CurrDProjectPay != null);
        Img_NotCanBG.SetActive(CurrDProjectPay == null);
        if (CurrDProjectPay == null)
            return;
        CurrData = ConfigMgr.Instance._projectPro[CurrDProjectPay.TypeIndex];
        Txt_Name.text = ConfigMgr.Instance.GetLanguage(CurrData.projectName);
        // Shown as done/total days, e.g. "3/10".
        Txt_Time.text = CurrDProjectPay.currTime + "/" + CurrDProjectPay.targetTime;
    }

}
