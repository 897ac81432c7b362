using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 通用物品
/// </summary>
public partial class Item_Skin_UICtrl : UI_ctrl
{
    private Text Txt_Dressing;
    private Text Txt_CostGold;
    private Text Txt_Cloth;
    private Text Txt_CostMoney;
    private Image Img_Skin;
    private GameObject Img_Lock;
    private Button Btn_BuyCloth;
    private Button Btn_Dress;
    /// <summary>
    /// 皮肤信息
    /// </summary>
    public goodsShop CurrSkinData;
    /// <summary>
    /// 皮肤角标
    /// </summary>
    private Text Text_Sign;
    /// <summary>
    /// 皮肤角标
    /// </summary>
    private Image Img_Sign;
    private GData CurrGData;
    private SkinShopUI_UICtrl Parent;
    private GameObject Img_BuyCloth;
    private GameObject Img_BuyClothByAd;
    private GameObject Img_Money;
    private GameObject Img_Fragments;
    private GameObject Img_AdIcon;
    /// <summary>
    /// Per the existing note, this object toggles the red highlight.
    /// </summary>
    private GameObject Img_AdRed;//切换发红
    private Image Img_FragmentsPro;
    private GameObject Img_BuyFragments;
    private Text Txt_FragmentsGet;
    private Text Txt_CostFragments;
    private Image Img_FragmentsIcon;
    private Text Txt_AdCount;
    private Text Txt_Name;
    private GameObject Img_ValueBase;
    private Text Txt_Value;
    /// <summary>
    /// Per the existing note, this timer guards against lost rendering.
    /// </summary>
    private float tempTime = 0; //防止渲染丢失
    public void OnUpdataChangeSkinState()
    {
        // Passes false to UpdateUI when the skin state changes.
        UpdateUI(false);
    }

    private void UpdateUI(bool isInit)
    {
    }
}
