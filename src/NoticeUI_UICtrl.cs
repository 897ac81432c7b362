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
        // Emitted on destroy, so the special-popup queue advances however this view is closed.
        UnitySingleton<EventMgr>.Instance.Emit("UIEvent_SpecialLeaveQueue", null);
    }
    
    private void ClickClose()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }
    /// <summary>
    /// Second close path, for the black backdrop. It closes the view the same way as ClickClose.
    /// </summary>
    private void ClickClose2()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }

    /// <summary>
    /// One entry in the notice list: a display name, resource paths, and the floor it refers to.
    /// </summary>
    public class ItemNotice
    {
        public string name;
        public string path;
        public string prefabPath;
        public int floor;
    }
}
