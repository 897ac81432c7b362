/*
 * Notice board. OnInit parses the NoticeData JSON resource into ItemNotice rows and creates one
 * Item_Notice widget per row, passing the previously seen count and the row index. It then stores
 * the number of notices unlocked by floor as seen. GetNewCount applies the same floor filter to
 * compute the main HUD's unread badge. Destroying the view emits UIEvent_SpecialLeaveQueue, which
 * makes MainUI_UICtrl recheck its red dots.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NoticeUI_UICtrl : UI_ctrl
{
    private Text Txt_Title;
    private Button Btn_Close;
    private Transform Content;
    private Button Img_Black;

    List<ItemNotice> itemNotices = new List<ItemNotice>();

    public List<Item_Notice_UICtrl> item_Notice_UICtrls = new List<Item_Notice_UICtrl>();

    private Button Btn_Copy;

    private Text Txt_CopyNum;

    public int totalCount = 0;

    public override void OnDestroy()
    {
        base.OnDestroy();
        // MainUI_UICtrl listens for this event and re-runs CheckShowCanGet, so the notice badge
        // drops once the board closes.
        UnitySingleton<EventMgr>.Instance.Emit("UIEvent_SpecialLeaveQueue", null);
    }
    
    private void ClickClose()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }
    private void ClickClose2()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }

    public class ItemNotice
    {
        public string name;
        public string path;
        public string prefabPath;
        public int floor;
    }

    public const string Notice_Count = "Notice_Count"; //看过的通知数

    /// <summary>
    /// 列出通知（没看过的标红），记下已看过，显示角色 id
    /// </summary>
    public override void OnInit()
    {
        base.OnInit();
        itemNotices = LoadNotices();
        // The seen count is read before saving, so widgets can compare each row's index with what
        // was already viewed.
        int seen = LocalStorageMgr.Get_Int_AB(Notice_Count);
        foreach (ItemNotice notice in itemNotices)
            Instantiate(Resources.Load<GameObject>("UI/Item_Notice"), Content).GetComponent<Item_Notice_UICtrl>().SetData(notice, seen, totalCount++);
        // Only notices whose floor is within the unlocked count are stored as seen; rows for
        // locked floors still count as new later.
        LocalStorageMgr.Save_Int_AB(Notice_Count, itemNotices.FindAll(n => n.floor <= UnlockFloor()).Count);
        Txt_CopyNum.text = ConfigMgr.Instance.GetRoleID();
    }

    /// <summary>
    /// 复制角色 id
    /// </summary>
    private void OnClickCopy()
    {
        GUIUtility.systemCopyBuffer = Txt_CopyNum.text;
        ShowMsgBoxTran.Show("101107");
    }

    private static List<ItemNotice> LoadNotices()
    {
        return Newtonsoft.Json.JsonConvert.DeserializeObject<List<ItemNotice>>(Resources.Load<TextAsset>("NoticeData").text);
    }

    /// <summary>
    /// 已解锁的楼层数
    /// </summary>
    public static int UnlockFloor()
    {
        // Counts the map entries whose CurrFloor is above 0.
        return System.Array.FindAll(ConfigMgr.Instance._gdata.map, m => m.CurrFloor > 0).Length;
    }

    /// <summary>
    /// 已解锁还没看过的通知数（主界面红点）
    /// </summary>
    public static int GetNewCount()
    {
        // Unlocked notices minus those already seen; for example, 5 unlocked with 3 seen gives a
        // badge of 2.
        return LoadNotices().FindAll(n => n.floor <= UnlockFloor()).Count - LocalStorageMgr.Get_Int_AB(Notice_Count);
    }
}
