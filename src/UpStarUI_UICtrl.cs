/*
 * Panel for paying to raise build points one star. Callers queue batches of MapCreator through
 * AddMapCreators; the panel shows the front batch's summed UpStarTargetGold, and a click charges
 * that sum once and raises every point in the batch. It then shows the next batch or closes, and
 * closing emits UIEvent_SpecialLeaveQueue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class UpStarUI_UICtrl : UI_ctrl
{
    #region 组件
    private Text Txt_EventName;
    private Text Txt_GoldValue;
    private Text Txt_TenGetValue;
    private Button Btn_Close;
    private Button Btn_TenGetReward;
    #endregion
    private double TargetGold;
    /// <summary>
    /// ShowFirst peeks and OnClickUpStar dequeues the same front batch, so the shown cost is the
    /// one charged.
    /// </summary>
    private Queue<Queue<MapCreator>> mapCreators;
    public override void OnDestroy()
    {
        base.OnDestroy();
        UnitySingleton<EventMgr>.Instance.Emit("UIEvent_SpecialLeaveQueue", null);
    }

    void Btn_close()
    {
        UI_manager.Instance.RemoveUIView(this);
    }

    void btn_TenGetReward()
    {
        OnClickUpStar();
    }

    /// <summary>
    /// 一次扣掉 TargetGold，最前面一批建造点各升一星；还有下一批就显示下一批，否则关闭
    /// </summary>
    private void OnClickUpStar()
    {
        GData gdata = ConfigMgr.Instance._gdata;
        // Short on money opens the main UI's gold warning and leaves the queue as it was.
        if (gdata.Money < TargetGold)
        {
            UI_manager.Instance.ShowUIView<MainUI_UICtrl>().GoldNoEnough();
            return;
        }
        gdata.Money -= TargetGold;
        foreach (MapCreator map in mapCreators.Dequeue())
            map.UpStar();
        // 打开着的选择项按新等级重画
        Item_SelectItem_UICtrl select = FindObjectOfType<Item_SelectItem_UICtrl>();
        if (select != null)
            select.Refresh();
        if (mapCreators.Count > 0)
            ShowFirst();
        else Btn_close();
    }

    public override void OnInit()
    {
        base.OnInit();
        mapCreators = new Queue<Queue<MapCreator>>();
    }

    /// <summary>
    /// 排进一批要升星的建造点
    /// </summary>
    public void AddMapCreators(Queue<MapCreator> maps)
    {
        mapCreators.Enqueue(maps);
        ShowFirst();
    }

    /// <summary>
    /// 最前面一批升星一共要的金币
    /// </summary>
    private void ShowFirst()
    {
        // Reset before summing: points costing 100 and 250 show 350, rounded to a whole number.
        TargetGold = 0;
        foreach (MapCreator map in mapCreators.Peek())
            TargetGold += map.UpStarTargetGold;
        Txt_GoldValue.text = TargetGold.ToString("0");
    }
}
