/// <summary>
/// 皮肤商店界面
/// </summary>
public class SkinShopUI_UICtrl : UI_ctrl
{
}
