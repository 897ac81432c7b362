/*
 * Lists the balloon clearance rewards. OnInit sets the title from the language table and creates
 * one row under Content for each entry of _mgBallReward, naming each row by its id. Each row shows
 * and pays its own reward, and OnClose removes the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class BallonClearanceUI_UICtrl : UI_ctrl
{
    private Transform Content;

    private Text Txt_Title;

    private Button Btn_Close;

    List<Item_BallonClearance_UICtrl> itemLst;

    private int TempCount;

    /// <summary>
    /// base.Awake already binds the components; the InitComponent call here binds them again.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        InitComponent();
    }

    /// <summary>
    /// 每个 mgBallReward 一行
    /// </summary>
    public override void OnInit()
    {
        base.OnInit();
        Txt_Title.text = ConfigMgr.Instance.GetLanguage(101010);
        // The prefab is loaded once outside the loop and reused for every row.
        GameObject prefab = Resources.Load<GameObject>("UI/Item_BallonClearance");
        foreach (mgBallReward data in ConfigMgr.Instance._mgBallReward)
        {
            Item_BallonClearance_UICtrl item = Instantiate(prefab, Content).GetComponent<Item_BallonClearance_UICtrl>();
            item.name = "Item_" + data.id;
            // SetData fills the row and computes its claim state immediately.
            item.SetData(data);
        }
    }

    #region ---------- 窗体事件 ----------
    void OnClose()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }
    #endregion
}
