/*
 * Shows the NPC dialogue for the first quest of the current map with a typewriter effect. OnInit
 * looks up that quest, then the babayy row whose id is quest.startYY as text, sets the speaker
 * name and starts typing. Update reveals one character every Interval seconds until the text is
 * complete or overTime runs out, then shows the click hint. A coroutine keeps close clicks inert
 * for the first second.
 */
using Welmerel.TorlaNix.Script.Language;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 窗体类
/// </summary>
public partial class FatherUI_UICtrl : UI_ctrl
{
    private Text Txt_Talk;
    private Text Txt_FatherName;

    private Image Img_Father;

    private Button Btn_Close;

    private GameObject Img_OnClick;

    private string TargetStr = "";

    private int CurrIndex = 0;

    /// <summary>
    /// At 1.1 seconds per character, a 20-character line would take 22 seconds without the overTime
    /// cap.
    /// </summary>
    private float Interval = 1.1f;

    private float CurrTime = 0;


    private bool IsShow = false;

    Animator animator;

    QuestState questState;
    quest quest;

    int LangeuageID;


    int clickCount = 0;

    bool isCanClose = false;

    /// <summary>
    /// A cap on typing time. When it runs out, the full text appears at once whatever its length.
    /// </summary>
    private float overTime = 9f;
    private string BBid;
    #region ---------- 窗体事件 ----------

    /// <summary>
    /// The event closes the dialogue only once its text has finished typing.
    /// </summary>
    void OnHideTeachingRocker(string event_name, System.Object udata)
    {
        if (!IsShow)
        {
            OnClickClose();
        }
    }

    /// <summary>
    /// Closing becomes possible only after this one-second wait, which stops an early tap from
    /// dismissing the dialogue.
    /// </summary>
    IEnumerator CanClose()
    {
        yield return new WaitForSeconds(1f);
        isCanClose = true;
    }

    #endregion

    /// <summary>
    /// 一秒内不能关
    /// </summary>
    void OnClickClose()
    {
        if (!isCanClose)
            return;
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }

    /// <summary>
    /// 当前任务开始时的对话（quest.startYY → babayy 行）：名字和要打出来的话；一秒后才能关
    /// </summary>
    public override void OnInit()
    {
        base.OnInit();
        // Requires the current map's questlst to have at least one entry.
        quest = ConfigMgr.Instance.GetQuest(ConfigMgr.Instance._gdata.getCurMap().questlst[0].id);
        BBid = quest.startYY.ToString();
        // The id is compared as a string, so a babayy row whose id equals startYY's text must
        // exist for the lines below.
        babayy bb = ConfigMgr.Instance._babayy.Find(b => b.id == BBid);
        LangeuageID = bb.cnText;
        TargetStr = ConfigMgr.Instance.GetLanguage(LangeuageID);
        Txt_FatherName.text = bb.npcImg;
        Txt_Talk.text = "";
        Img_OnClick.SetActive(false);
        IsShow = true;
        EventMgr.Instance.AddListener("UIEvent_HideTeachingRocker", OnHideTeachingRocker);
        StartCoroutine(CanClose());
    }

    /// <summary>
    /// 每 Interval 秒多打一个字；到 overTime 整句显示，打完显示点击提示
    /// </summary>
    private void Update()
    {
        if (!IsShow)
            return;
        CurrTime += Time.deltaTime;
        overTime -= Time.deltaTime;
        // Both conditions must hold to skip a tick: the interval hasn't elapsed and the cap hasn't
        // run out.
        if (CurrTime < Interval && overTime > 0)
            return;
        CurrTime = 0;
        // Before the cap, one more character shows per tick. After it, CurrIndex jumps straight to
        // the full length.
        CurrIndex = overTime > 0 ? CurrIndex + 1 : TargetStr.Length;
        Txt_Talk.text = TargetStr.Substring(0, CurrIndex);
        if (CurrIndex < TargetStr.Length)
            return;
        // Clearing IsShow stops Update and lets the hide-rocker event close the dialogue.
        IsShow = false;
        Img_OnClick.SetActive(true);
    }
}
