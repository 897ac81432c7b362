/*
 * Fills one row of the notice list: name, picture, and the lock, play and red-dot markers chosen
 * from the row's floor and position. The lock test calls NoticeUI_UICtrl.UnlockFloor on every
 * SetData.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 通用物品
/// </summary>
public partial class Item_Notice_UICtrl : UI_ctrl
{
    private Text Txt_Value;
    private Image Item_Notice;
    private NoticeUI_UICtrl.ItemNotice data;
    private Button button;
    private GameObject Img_Play;
    private GameObject Img_Red;
    private GameObject Img_Lock;
    public override void Awake()
    {
        base.Awake();
        InitComponent();
    }
    void Back()
    {
        UnitySingleton<UI_manager>.Instance.CloseOrOpen(true, true);
    }
    private bool isEng = false;
    private int TotalCount = 0;

    /// <summary>
    /// 显示一条通知；楼层没解锁就锁住，排在看过的数量之后的标红
    /// </summary>
    public void SetData(NoticeUI_UICtrl.ItemNotice data, int totalCount, int index)
    {
        TotalCount = totalCount;
        // A row whose floor is above the unlocked floor shows only the lock and gets a disabled
        // button.
        bool isLock = data.floor > NoticeUI_UICtrl.UnlockFloor();
        Txt_Value.text = data.name;
        Item_Notice.sprite = Resources.Load<Sprite>(data.path);
        Img_Lock.SetActive(isLock);
        Img_Play.SetActive(!isLock);
        // Example: with totalCount 3, unlocked rows at index 3 and above get the red dot, and rows
        // 0 to 2 stay plain.
        Img_Red.SetActive(!isLock && index >= TotalCount);
        button.interactable = !isLock;
    }
}
