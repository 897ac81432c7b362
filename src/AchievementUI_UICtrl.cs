/*
 * Runs the achievement panel. OnInit creates one row per key of AchievementsDic, subscribes to
 * "UIEvent_CheckShowCanGet", then calls Refresh. Refresh only emits that event, so
 * OnCheckShowCanGet redraws every row and the box progress. The box target is the guid of the
 * first entry for the current AchievementBoxID, compared with the sum of AchievementDataDic. Once
 * the sum reaches the target, the get-box button pays the whole box and moves to the next box ID.
 * Rows pay their own rewards through AddReward and then call Refresh on this panel.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 窗体类
/// </summary>
public partial class AchievementUI_UICtrl : UI_ctrl
{
    /// <summary>
    /// 关闭 按钮
    /// </summary>
    private Button Btn_Close;
    /// <summary>
    /// 按钮 事件
    /// </summary>
    private Button Btn_GetBox;
    /// <summary>
    /// 黑色遮罩 事件
    /// </summary>
    private Button Img_Black;

    private Text Txt_BoxValue;

    private Text Txt_Pro;
    private Text Txt_One;

    private Slider Slider_BoxPro;

    private Transform ContentOne;
    private Transform Emp_Box;

    private GameObject Img_Red;
    /// <summary>
    /// Only OnCheckShowCanGet sets this flag, and CheckReward reads it as its guard, so the box
    /// can't be paid before the count reaches the target.
    /// </summary>
    private bool IsShowRed = false;

    /// <summary>
    /// Filled once in OnInit and walked on every check event.
    /// </summary>
    List<Item_Achievement_UICtrl> OneLst = new List<Item_Achievement_UICtrl>();

    #region ---------- 窗体事件 ----------
    private void OnClickGetBox()
    {
        CheckReward();
    }
    #endregion

    /// <summary>
    /// 宝箱满了(IsShowRed)付一次它的每项奖励，换下一个宝箱
    /// </summary>
    private void CheckReward()
    {
        if (!IsShowRed)
            return;
        GData gdata = ConfigMgr.Instance._gdata;
        // The spawned reward items fly toward this transform, so the path must exist in the scene
        // when the box is opened.
        Transform target = GameObject.Find("Canvas/MainUI/Txt_Gold").transform;
        // Every entry listed for the current box is paid, and each one gets its own animated
        // reward item.
        foreach (acrewbox rew in ConfigMgr.Instance.AcrewboxDic[gdata.AchievementBoxID])
        {
            AddReward(rew.rewType, rew.rewCount);
            Instantiate(Resources.Load<GameObject>("UI/Item_BoxReward"), transform).GetComponent<Item_BoxReward_UICtrl>().SetData(rew, target);
        }
        // Moving to the next ID switches to the next box row. If no row has that ID, the refresh
        // hides Emp_Box and clears IsShowRed.
        gdata.AchievementBoxID++;
        Refresh();
    }

    /// <summary>
    /// 每类成就一行
    /// </summary>
    public override void OnInit()
    {
        base.OnInit();
        foreach (int acType in ConfigMgr.Instance.AchievementsDic.Keys)
        {
            Item_Achievement_UICtrl item = Instantiate(Resources.Load<GameObject>("UI/Item_Achievement"), ContentOne).GetComponent<Item_Achievement_UICtrl>();
            item.name = "Item_Achievement" + acType;
            item.SetData(this, acType);
            OneLst.Add(item);
        }
        // The listener is added before Refresh so that this panel also receives the event Refresh
        // emits.
        EventMgr.Instance.AddListener("UIEvent_CheckShowCanGet", OnCheckShowCanGet);
        Refresh();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // Removing the listener stops later emits from reaching a destroyed panel.
        EventMgr.Instance.RemoveListener("UIEvent_CheckShowCanGet", OnCheckShowCanGet);
    }

    /// <summary>
    /// 刷新主界面红点和开着的这个面板（两者都听 UIEvent_CheckShowCanGet）
    /// </summary>
    public void Refresh()
    {
        EventMgr.Instance.Emit("UIEvent_CheckShowCanGet", null);
    }

    /// <summary>
    /// 刷新各行和宝箱进度：宝箱的 guid 是要领的成就总次数，满了亮红点；宝箱领完就收起
    /// </summary>
    private void OnCheckShowCanGet(string name, object data)
    {
        GData gdata = ConfigMgr.Instance._gdata;
        foreach (Item_Achievement_UICtrl item in OneLst)
            item.Refresh();
        int count = 0;
        // The item rows store a level number per type in this dictionary, so the sum counts all
        // levels claimed. For example, type A at 3 and type B at 2 gives 5.
        foreach (int got in gdata.AchievementDataDic.Values)
            count += got;
        List<acrewbox> box;
        // TryGetValue leaves box null when the ID has no entry. The box node then hides, and the
        // code below stops after the red dot is cleared.
        Emp_Box.gameObject.SetActive(ConfigMgr.Instance.AcrewboxDic.TryGetValue(gdata.AchievementBoxID, out box));
        // With a guid of 10, a count of 7 leaves the dot off and a count of 12 turns it on.
        IsShowRed = box != null && count >= box[0].guid;
        Img_Red.SetActive(IsShowRed);
        if (box == null)
            return;
        // The cast to float avoids integer division. For example, 7 of 10 gives 0.7.
        Slider_BoxPro.value = (float)count / box[0].guid;
        // Min caps the numerator, so a count of 12 against 10 shows "10/10".
        Txt_BoxValue.text = System.Math.Min(count, box[0].guid) + "/" + box[0].guid;
    }

    /// <summary>
    /// 付一项奖励：rewType 1 金币，2 气球碎片
    /// </summary>
    public void AddReward(int rewType, double rewCount)
    {
        GData gdata = ConfigMgr.Instance._gdata;
        // Any other rewType pays nothing.
        if (rewType == 1)
            gdata.Money += rewCount;
        else if (rewType == 2)
            gdata.BalloonFragment += (int)rewCount;
    }

    /// <summary>
    /// 关闭（关闭按钮、黑色遮罩）
    /// </summary>
    private void OnClickClose()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }
}
