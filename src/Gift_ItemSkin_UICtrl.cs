/*
 * Shows one item inside a gift pack. The parent GiftItemSkin sets the public CurrSkinData right
 * after creating it, and Start then copies its name and description into the texts.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class Gift_ItemSkin_UICtrl : UI_ctrl
{
    private Text Text_Desc;
    //物品名字文字
    private Text Text_Tittle;

    private Image Img_Icon;

    //当前礼包分页里面某一页的数据
    public goodsShop CurrSkinData;
    GiftItemSkin_UICtrl Parent;

    public override void Awake()
    {
        base.Awake();
        InitComponent();
    }
    #region ---------- 窗体事件 ----------
    private void OnBuyGift()
    {

    }
    #endregion

    /// <summary>
    /// 显示礼包里这件物品
    /// </summary>
    private void Start()
    {
        // Runs in Start rather than Awake because CurrSkinData is assigned only after Instantiate
        // returns.
        Text_Tittle.text = CurrSkinData.goodsName;
        Text_Desc.text = CurrSkinData.goodsDes;
    }
}
