/// <summary>
/// buff列表
/// </summary>
public class Item_BuffList_UICtrl : UI_ctrl
{
}
