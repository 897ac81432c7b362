/*
 * Fills the research window when UI_manager opens it. It adds one progress row first, then one row
 * per entry in ConfigMgr's project list, and gives each row its index.
 */
using UnityEngine;

/// <summary>
/// 研究所界面：每个项目一条，上面是正在做的研究
/// </summary>
public class ResearchUI_UICtrl : UI_ctrl
{
    /// <summary>
    /// 项目的父节点
    /// </summary>
    private Transform Content;

    public override void OnInit()
    {
        base.OnInit();
        // Content is bound by UI_ctrl.InitComponent during Awake, so it is already set when OnInit
        // runs.
        Instantiate(Resources.Load<GameObject>("UI/Item_ResearchDeve"), Content).name = "Item_ResearchDeve";
        for (int i = 0; i < ConfigMgr.Instance._projectPro.Count; i++)
        {
            Item_Research_UICtrl item = Instantiate(Resources.Load<GameObject>("UI/Item_Research"), Content).GetComponent<Item_Research_UICtrl>();
            item.name = "Item_Research" + i;
            // The index is set before the row's OnInit, so the row has it while initialising.
            item._index = i;
            item.OnInit();
        }
    }

    void OnClose()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }
}
