/*
 * Lists the buffs that are running. OnInit takes GData's buffDatas list and creates one Item_Buff
 * row per entry under Emp_Buff, and each row refreshes its own remaining time. Both close handlers
 * play the click sound before removing the panel.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 窗体类
/// </summary>
public class BuffUI_UICtrl : UI_ctrl
{
    private Text Txt_Title;

    private Text Txt_ProgressTitle;
    private Text Txt_ProgressTips;

    //关闭窗体
    private Button Btn_Close;
    private Button Btn_GetReward;
    private Button Btn_AddTime;

    private Text Txt_AddTime;

    private Transform Emp_Buff;

    private Image Img_Progress;

    private GameObject Img_CanGet;

    private Text Txt_CanGet;

    List<BuffData> buffDatas;
    private Button Img_Black;

    private Text Txt_Estimate;

    int count = 0;
    private string buffName;

    List<Item_Buff_UICtrl> tempLst = new List<Item_Buff_UICtrl>();

    #region ---------- 窗体事件 事件 ----------

    private void OnClickClose()
    {

        UnitySingleton<SoundMgr>.Instance.play_one_shot("Sounds/UIOnClick.mp3", false);
        //得到窗体 关闭
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);

    }
    /// <summary>
    /// Tapping the black mask behaves exactly like the close button.
    /// </summary>
    private void OnClickBlack()
    {
        UnitySingleton<SoundMgr>.Instance.play_one_shot("Sounds/UIOnClick.mp3", false);
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);

    }
    #endregion

    /// <summary>
    /// 列出正在跑的 buff
    /// </summary>
    public override void OnInit()
    {
        base.OnInit();
        // A List is a reference type, so this is GData's own list and not a copy.
        buffDatas = ConfigMgr.Instance._gdata.buffDatas;
        // An empty list leaves Emp_Buff with no rows. Buffs added while the panel is open get no
        // row, because rows are built only here.
        foreach (BuffData data in buffDatas)
            Instantiate(Resources.Load<GameObject>("UI/Item_Buff"), Emp_Buff).GetComponent<Item_Buff_UICtrl>().SetData(data);
    }
}
