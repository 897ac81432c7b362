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
    /// Base Awake must finish before the child components are looked up.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        InitComponent();
    }

    #region ---------- 窗体事件 ----------
    /// <summary>
    /// The shared UI manager owns this window and removes it.
    /// </summary>
    void OnClose()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }
    #endregion
}
