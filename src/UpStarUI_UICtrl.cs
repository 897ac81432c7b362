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
    /// Queue of queues: each inner queue holds its own batch of MapCreator entries.
    /// </summary>
    private Queue<Queue<MapCreator>> mapCreators;
    /// <summary>
    /// Emitting here tells listeners the dialog has left, whichever way it was closed or destroyed.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        UnitySingleton<EventMgr>.Instance.Emit("UIEvent_SpecialLeaveQueue", null);
    }

    void Btn_close()
    {
        UI_manager.Instance.RemoveUIView(this);
    }

    /// <summary>
    /// The ten-get button goes through the same OnClickUpStar path.
    /// </summary>
    void btn_TenGetReward()
    {
        OnClickUpStar();
    }

    private void OnClickUpStar()
    {
    }
}
