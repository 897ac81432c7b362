using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//usercontorl礼包   中部里面的很多礼包
public partial class GiftItemSkin_UICtrl : UI_ctrl
{
    private Text Txt_CostMoney;
    private Text Txt_AdCount;

    private Text Text_GiftTittle;

    private Image Img_GiftBack;
    private Image Img_BuyClothByAd;
    private Image Img_Money;

    private Button BuyButton;

    private GameObject Content;

    //当前数据 对应的就是具体goodsShop里面的具体skin皮肤数据
    public goodsShop CurrSkinData;

    /// <summary>
    /// The parent shop that owns this entry.
    /// </summary>
    private SkinShopUI_UICtrl Parent;
    //这里的GData就是GiftItemSkin_UICtrl  usercontorl 界面控制器(脚本) 负责操作 本界面 界面结构里面不同元素的显示(比如Text_GiftTittle 角色名 比如fenpdezhi分配的值)
    GData CurrGData;

    /// <summary>
    /// Child gift entries, one for each goods item.
    /// </summary>
    List<Gift_ItemSkin_UICtrl> _giftList;
    List<goodsShop> itemList;
    #region ---------- ui事件 ----------
    /// <summary>
    /// The shared UI manager plays the effect, so it outlives this entry.
    /// </summary>
    private void ShowEff()
    {
        UnitySingleton<UI_manager>.Instance.ShowNorEff();
    }
    /// <summary>
    /// The ad button always passes true to BuyAdSkin.
    /// </summary>
    private void OnClickBuyAdSkin()
    {
        BuyAdSkin(true);
    }
    #endregion

    private void BuyAdSkin(bool isAd)
    {
    }
}
