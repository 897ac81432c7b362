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
        // Components are looked up in Awake, before any data is set on this notice item.
        InitComponent();
    }
    void Back()
    {
        // Closing goes through the shared UI_manager rather than this item.
        UnitySingleton<UI_manager>.Instance.CloseOrOpen(true, true);
    }
    private bool isEng = false;
    /// <summary>
    /// Starts at zero until counts are assigned.
    /// </summary>
    private int TotalCount = 0;
}
