/*
 * Shows one quest row in the main UI with its localized text and progress, and points at the build
 * point the quest is about. SetData loads the quest row for a DQuest and finds the target
 * MapCreator. The row then listens for map rebuilds, to search again, and for UIEvent_UpdateTask,
 * to follow progress. When the count reaches questReqCount it shows a completion item with the
 * reward and tells MainUI to drop the quest. It then either takes the next quest through
 * mainUI.AddTask or destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 通用任务挂件
/// </summary>
public partial class Item_Task_UICtrl : UI_ctrl
{
    private Text Txt_TaskValue;
    private Text Txt_TaskValueBase;
    private Animator animator;
    private Button Btn_Click;
    private bool IsOpen = true;
    private Image Img_TaskIco;
    /// <summary>
    /// 目标挂点
    /// </summary>
    public Transform TargetTrans;
    /// <summary>
    /// 是否需要抛物线点击
    /// </summary>
    public bool isToCube = true;
    /// <summary>
    /// 任务Key
    /// </summary>
    private string taskKey;
    /// <summary>
    /// 任务基础值
    /// </summary>
    private string TaskValue;
    /// <summary>
    /// 任务最大值
    /// </summary>
    private int TaskMaxValue;
    /// <summary>
    /// 任务当前值
    /// </summary>
    private int TaskCurrValue;
#pragma warning disable 0414


    /// <summary>
    /// 当前任务数据
    /// </summary>
    private quest CurrData;
    /// <summary>
    /// 当前地图管理器
    /// </summary>
    private MapCreator mapCreator;
    private float currTime = 0;//计时
    private GameObject Img_Light;
#pragma warning restore 0414
    /// <summary>
    /// 更新任务显示
    /// </summary>
    public void UpdateData(int value)
    {
        TaskCurrValue = value;
        SetShowValue();
    }
    private bool isClick;
    /// <summary>
    /// 当前地图提示cube
    /// </summary>
    private Transform mapTips = null;
    private MainUI_UICtrl mainUI;
    /// <summary>
    /// 点击运转
    /// </summary>
    public void CheckTaskItem(string name, object data)
    {
        // A rebuilt map has new MapCreator objects, so the target is searched again without
        // opening any UI.
        SelectTaskTarget(false);
    }
    private string Symbols;

    /// <summary>
    /// 显示任务进度
    /// </summary>
    private void SetShowValue()
    {
        Txt_TaskValueBase.text = TaskValue;
        Txt_TaskValue.text = TaskCurrValue + "/" + TaskMaxValue;
    }

    /// <summary>
    /// 找任务目标 PointingItemID 的建造点，它的提示挂点给 TargetTrans；点击时打开任务的界面 UIType
    /// </summary>
    private void SelectTaskTarget(bool isClick)
    {
        mapCreator = null;
        // Scans every MapCreator in the scene; if several match PointingItemID the last one found
        // is kept, and no match leaves TargetTrans null.
        foreach (MapCreator map in FindObjectsOfType<MapCreator>())
        {
            if (map.GetItemPro() != null && map.GetItemPro().id == CurrData.PointingItemID)
                mapCreator = map;
        }
        TargetTrans = mapCreator == null ? null : mapCreator.tips_pos;
        // Only a click opens UI, and only when the quest names a UIType.
        if (isClick && CurrData.UIType != "")
            UI_manager.Instance.ShowUIView(CurrData.UIType);
    }

    /// <summary>
    /// 显示一个任务：任务表的行、文本、进度，然后指向目标
    /// </summary>
    public void SetData(MainUI_UICtrl main, DQuest dq)
    {
        mainUI = main;
        taskKey = dq.id;
        CurrData = ConfigMgr.Instance.GetQuest(taskKey);
        TaskValue = ConfigMgr.Instance.GetLanguage(CurrData.questText);
        TaskMaxValue = CurrData.questReqCount;
        UpdateData(dq.value);
        SelectTaskTarget(false);
    }

    /// <summary>
    /// 点击任务去做；地图重建后重新找目标；跟着任务进度更新
    /// </summary>
    private void Start()
    {
        // Listeners are added here and removed in OnDestroy.
        Btn_Click.onClick.AddListener(() => SelectTaskTarget(true));
        EventMgr.Instance.AddListener(GameEvent.eCreateMap, CheckTaskItem);
        EventMgr.Instance.AddListener("UIEvent_UpdateTask", OnUpdateTask);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        EventMgr.Instance.RemoveListener(GameEvent.eCreateMap, CheckTaskItem);
        EventMgr.Instance.RemoveListener("UIEvent_UpdateTask", OnUpdateTask);
    }

    /// <summary>
    /// 本任务的进度变了（ConfigMgr.AddQuestValue）；做完了就显示奖励，换成下一个任务，没有就收起
    /// </summary>
    private void OnUpdateTask(string name, object data)
    {
        DQuest dq = (DQuest)data;
        // Every row receives every task update, so a row ignores ids other than its own.
        if (dq.id != taskKey)
            return;
        UpdateData(dq.value);
        // Example: value 4 of questReqCount 5 only updates the text; 5 of 5 completes the quest.
        if (TaskCurrValue < TaskMaxValue)
            return;
        // The completion item comes from the pool under mainUI and receives the quest's text key
        // and reward.
        GameObject complete = ObjectPool_Mgr.Instance.GetPool("Btn_Cash_Achievement", mainUI.transform);
        complete.GetComponent<Item_CompleteTask_UICtrl>().SetValue(CurrData.questText, CurrData.questRew);
        mainUI.ErrotTask(taskKey);
        // nextQuest is matched as a string against the current map's quest list. When no match is
        // found the row is destroyed; otherwise MainUI gets the next quest along with this row to
        // reuse.
        DQuest next = ConfigMgr.Instance._gdata.getCurMap().questlst.Find(q => q.id == CurrData.nextQuest.ToString());
        if (next == null)
            Destroy(gameObject);
        else
            mainUI.AddTask(next, this);
    }
}
