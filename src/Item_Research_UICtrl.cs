/*
 * Shows one research project, chosen by _index, and lets the player pay gold to start its next
 * level. SetUIShow finds or creates the saved DProjectPay for that project, then works out the
 * next-level cost and whether the button is usable. OnClickButton spends the gold, marks the
 * project as running and emits eUpdateResearch; every research row listens for that event and
 * redraws. OnInit draws at once, so _index is expected to be set by then.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class Item_Research_UICtrl : UI_ctrl
{
    /// <summary>
    /// ICO
    /// </summary>
    private Image Img_Ico;
    /// <summary>
    /// 科技等级
    /// </summary>
    private Text Txt_Level;
    /// <summary>
    /// 科技名称
    /// </summary>
    private Text Txt_Name;
    /// <summary>
    /// 科技数值
    /// </summary>
    private Text Txt_Value;
    /// <summary>
    /// 科技属性
    /// </summary>
    private Text Txt_Up;
    /// <summary>
    /// 科技升级金币
    /// </summary>
    private Text Txt_UpGold;
    /// <summary>
    /// 升级按钮
    /// </summary>
    private Button Btn_UpLevel;
    /// <summary>
    /// 保存的基础数据
    /// </summary>
    public int _index = 0;
    /// <summary>
    /// 当前数据
    /// </summary>
    private projectPro CurrData;
    /// <summary>
    /// 当前投资点数据
    /// </summary>
    private DProjectPay CurrDProjectPay;
    /// <summary>
    /// 自己的支线
    /// </summary>
    private List<projectPay> projectPays;
    /// <summary>
    /// 所需金币
    /// </summary>
    private double CostGold = 0;
    public override void OnInit()
    {
        base.OnInit();
        InitEventLister();
    }
    private void PlayAudio()
    {
        UnitySingleton<SoundMgr>.Instance.play_one_shot("Sounds/UIOnClick.mp3", false);
    }
    /// <summary>
    /// 动画部件
    /// </summary>
    private Animation animation;
    /// <summary>
    /// 当前的地图
    /// </summary>
    private MapCreator currMap;
    /// <summary>
    /// 更新数据
    /// </summary>
    private void OnUpdateShow(string event_name, object udata)
    {
        SetUIShow();
    }
    /// <summary>
    /// 点击选择某个课题
    /// </summary>
    /// <param name="event_name"></param>
    /// <param name="udata"></param>
    private void OnClickSelect(string event_name, object udata)
    {
        // isCan is recomputed on every redraw, and a started research triggers a redraw of all
        // rows, so a click is ignored while another research is running or at max level.
        if (isCan)
        {
            OnClickButton();
        }
    }
    private bool isCan=true;

    /// <summary>
    /// 研究开始或做完就刷新；升级按钮走选择的判断
    /// </summary>
    private void InitEventLister()
    {
        EventMgr.Instance.AddListener(GameEvent.eUpdateResearch, OnUpdateShow);
        // The button goes through OnClickSelect, so the isCan check guards it too.
        Btn_UpLevel.onClick.AddListener(() => OnClickSelect("", null));
        SetUIShow();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // Removing the listener keeps EventMgr from calling back into a destroyed row.
        EventMgr.Instance.RemoveListener(GameEvent.eUpdateResearch, OnUpdateShow);
    }

    /// <summary>
    /// 显示项目等级、加成和下一级的金币；公共项目存在 GData，楼层项目存在那层的 DMap
    /// </summary>
    private void SetUIShow()
    {
        GData gdata = ConfigMgr.Instance._gdata;
        // The save entry is looked up once; later redraws reuse the same object, which
        // OnClickButton changes in place.
        if (CurrDProjectPay == null)
        {
            CurrData = ConfigMgr.Instance._projectPro[_index];
            projectPays = ConfigMgr.Instance.GetProjectPays(CurrData.payID);
            // Type 1 projects share GData.CommonResearchDic; other projects use the dictionary of
            // map floorID - 1, e.g. floorID 2 reads map[1].
            Dictionary<int, DProjectPay> dic = CurrData.type == 1 ? gdata.CommonResearchDic : gdata.map[CurrData.floorID - 1].CurrResearchDic;
            // A project without a save entry gets a new one, stored under _index so later lookups
            // find it.
            if (!dic.TryGetValue(_index, out CurrDProjectPay))
                dic[_index] = CurrDProjectPay = new DProjectPay { TypeIndex = _index, payID = CurrData.payID };
        }
        Txt_Name.text = ConfigMgr.Instance.GetLanguage(CurrData.projectName);
        Txt_Up.text = ConfigMgr.Instance.GetLanguage(CurrData.projectInt);
        Txt_Level.text = "Lv." + CurrDProjectPay.Level;
        Txt_Value.text = "+" + CurrDProjectPay.AddValue + "/s";
        bool isMax = CurrDProjectPay.Level >= CurrData.maxLevel;
        // The cost is payGold from the projectPay row for Level + 1, e.g. Level 2 uses the
        // projectLevel 3 row. At max level the cost is 0 and the text reads MAX.
        CostGold = isMax ? 0 : projectPays.Find(p => p.projectLevel == CurrDProjectPay.Level + 1).payGold;
        Txt_UpGold.text = isMax ? "MAX" : CostGold.ToString();
        // 同时只做一个研究
        isCan = !isMax && ConfigMgr.Instance.GetResearchPays().Find(p => p.isDoing) == null;
        Btn_UpLevel.interactable = isCan;
    }

    /// <summary>
    /// 花金币升级：开始研究下一级，要 searchTime 天
    /// </summary>
    private void OnClickButton()
    {
        PlayAudio();
        GData gdata = ConfigMgr.Instance._gdata;
        // Not enough gold shows message 101201 and leaves everything unchanged.
        if (gdata.Money < CostGold)
        {
            ShowMsgBoxTran.Show("101201");
            return;
        }
        gdata.Money -= CostGold;
        projectPay pay = projectPays.Find(p => p.projectLevel == CurrDProjectPay.Level + 1);
        // The project is marked running and its day count starts at 0 toward the next level's
        // searchTime; Level itself is not raised here.
        CurrDProjectPay.isDoing = true;
        CurrDProjectPay.currTime = 0;
        CurrDProjectPay.targetTime = pay.searchTime;
        CurrDProjectPay.IncreaseFactor = pay.increaseFactor;
        // Every row, including this one, hears this and recomputes isCan, so all upgrade buttons
        // lock while the research runs.
        EventMgr.Instance.Emit(GameEvent.eUpdateResearch, null);
    }
}
