/*
 * Drives a buff button whose GameObject name is its buff key. ShowBuff looks that key up in
 * GData.buffDatas: if found, it shows the remaining time and fill; if not, it shows the get label
 * and arms a finger hint for 5 seconds later. Update takes one second off the BuffData's
 * SurplusTime each second. At 0 it removes the buff through BuffHandler and switches back to the
 * get state. Clicking opens BuffUI while a buff runs, or adds a buff after a video.
 */
using DG.Tweening;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class Item_BuffBtn_UICtrl : UI_ctrl
{

    string BuffKey;

    List<BuffData> buffDatas;

    private Text Txt_BuffBtn;
    private Button button;
    private GameObject Img_GetBase;
    private Text Txt_CanGet;
    private GameObject Img_Finger;

    Image icon;
    GameObject Img_TimeBase;

    float CurrTime = 0;
    bool isGo = false;

    int BuffTime = 0;     //当前buff 剩余时间
    /// <summary>
    /// The buff's whole length, the denominator of the icon's fill.
    /// </summary>
    int TotalTime = 0;     //积累时间

    Image Img_Icon;

    bool isShowFinger = false;
    float showFingerTime = 0;
    public override void Awake()
    {
        base.Awake();
        InitComponent();
    }

    private void Start()
    {
        Init();
    }

    private void Init()
    {
        // 按钮物体名就是它的 buff key
        BuffKey = name;
        buffDatas = ConfigMgr.Instance._gdata.buffDatas;
        button.onClick.AddListener(OnClickBuff);
        ShowBuff();
    }

    /// <summary>
    /// 有 buff 显示剩余时间，没有显示领取，过一会出手指
    /// </summary>
    private void ShowBuff()
    {
        // Find returns null when no entry has this key, which selects the get state.
        BuffData data = buffDatas.Find(b => b.BuffKey == BuffKey);
        isGo = data != null;
        Img_TimeBase.SetActive(isGo);
        Img_GetBase.SetActive(!isGo);
        Img_Finger.SetActive(false);
        isShowFinger = !isGo;
        showFingerTime = 0;
        CurrTime = 0;
        if (!isGo)
        {
            Txt_CanGet.text = ConfigMgr.Instance.GetLanguage(50006);
            return;
        }
        // Both times are truncated to whole seconds for display and fill.
        BuffTime = (int)data.SurplusTime;
        TotalTime = (int)data.TotalTime;
        ShowTime();
    }

    private void ShowTime()
    {
        // The "mm" format shows only the minutes part. 75 seconds shows "01:15", and 3700 seconds
        // shows "01:40".
        Txt_BuffBtn.text = System.TimeSpan.FromSeconds(BuffTime).ToString(@"mm\:ss");
        // The float cast avoids integer division. For example, 30 of 120 fills 0.25.
        Img_Icon.fillAmount = (float)BuffTime / TotalTime;
    }

    /// <summary>
    /// 每秒减一次剩余时间，到 0 移除 buff
    /// </summary>
    private void Update()
    {
        // The hint timer runs only while isShowFinger is set and fires once, 5 seconds after the
        // get state is entered.
        if (isShowFinger && (showFingerTime += Time.deltaTime) >= 5)
        {
            isShowFinger = false;
            Img_Finger.SetActive(true);
        }
        if (!isGo || (CurrTime += Time.deltaTime) < 1)
            return;
        // Subtracting 1 instead of resetting keeps the extra fraction, so ticks stay one second
        // apart on average.
        CurrTime -= 1;
        BuffData data = buffDatas.Find(b => b.BuffKey == BuffKey);
        // The decrement is written into the BuffData found in GData's list, so BuffUI rows that
        // show the same data see it.
        BuffTime = (int)(data.SurplusTime -= 1);
        if (BuffTime > 0)
        {
            ShowTime();
            return;
        }
        // After removal, ShowBuff finds no entry and switches to the get state with a fresh finger
        // timer.
        BuffHandler.RemoveBuff(data);
        ShowBuff();
    }

    /// <summary>
    /// 没有 buff 看视频领取，有就打开 buff 界面
    /// </summary>
    private void OnClickBuff()
    {
        if (isGo)
        {
            UI_manager.Instance.ShowUIView<BuffUI_UICtrl>();
            return;
        }
        VideoUI_UICtrl.ShowVideo(() =>
        {
            BuffData data = BuffHandler.AddBuff(BuffKey, "101101", ConfigMgr.Instance.GetLanguage(101102), BuffHandler.VideoBuffTime);
            // ShowBuff runs again so the new entry is found and the countdown starts.
            ShowBuff();
            UI_manager.Instance.ShowUIView<UIEff_Buff_UICtrl>().SetData(data.BuffName, transform);
        });
    }
}
