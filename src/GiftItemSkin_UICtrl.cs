/*
 * Shows one gift pack in the skin shop and unlocks its skins through watched videos. Start splits
 * the pack's pbItem on '|', looks each id up in goodsShopDic, creates a Gift_ItemSkin child for
 * it, and keeps the goods in order in itemList. Each completed video adds one to the CurrAdSkinDic
 * count of every skin not yet owned. Any skin whose count reaches its payGold is granted, and then
 * the counter and the parent shop refresh. CurrSkinData must be set before Start runs.
 */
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
    /// Found in Start with GetComponentInParent, so this item has to sit under a SkinShopUI_UICtrl.
    /// </summary>
    private SkinShopUI_UICtrl Parent;
    //这里的GData就是GiftItemSkin_UICtrl  usercontorl 界面控制器(脚本) 负责操作 本界面 界面结构里面不同元素的显示(比如Text_GiftTittle 角色名 比如fenpdezhi分配的值)
    GData CurrGData;

    List<Gift_ItemSkin_UICtrl> _giftList;
    List<goodsShop> itemList;
    #region ---------- ui事件 ----------
    private void ShowEff()
    {
        UnitySingleton<UI_manager>.Instance.ShowNorEff();
    }
    private void OnClickBuyAdSkin()
    {
        BuyAdSkin(true);
    }
    #endregion

    /// <summary>
    /// 礼包里的皮肤(pbItem 里的 goodsID，| 分开)一个个列出来
    /// </summary>
    private void Start()
    {
        CurrGData = ConfigMgr.Instance._gdata;
        Parent = GetComponentInParent<SkinShopUI_UICtrl>();
        Text_GiftTittle.text = CurrSkinData.goodsName;
        itemList = new List<goodsShop>();
        _giftList = new List<Gift_ItemSkin_UICtrl>();
        // For example, "101|102" creates two children, one for goods 101 and one for 102. Each
        // piece must parse as an int and exist in goodsShopDic.
        foreach (string goodsID in CurrSkinData.pbItem.Split('|'))
        {
            goodsShop goods = ConfigMgr.Instance.goodsShopDic[int.Parse(goodsID)];
            Gift_ItemSkin_UICtrl item = Instantiate(Resources.Load<GameObject>("UI/Gift_ItemSkin"), Content.transform).GetComponent<Gift_ItemSkin_UICtrl>();
            item.name = "Gift_ItemSkin" + goods.goodsID;
            item.CurrSkinData = goods;
            itemList.Add(goods);
            _giftList.Add(item);
        }
        ShowAdCount();
    }

    /// <summary>
    /// 看完一次视频，礼包里每个没有的皮肤次数加一，够了就解锁
    /// </summary>
    private void BuyAdSkin(bool isAd)
    {
        VideoUI_UICtrl.ShowVideo(() =>
        {
            foreach (goodsShop skin in itemList)
            {
                // Owned skins are skipped, so their counts stop growing.
                if (CurrGData.CurrSkinDic.ContainsKey(skin.goodsID))
                    continue;
                int count;
                // TryGetValue leaves count at 0 when there is no entry, so the first video stores
                // 1.
                CurrGData.CurrAdSkinDic.TryGetValue(skin.goodsID, out count);
                CurrGData.CurrAdSkinDic[skin.goodsID] = ++count;
                // payGold is read here as the number of videos needed, so "3" unlocks the skin on
                // the third video.
                if (count >= int.Parse(skin.payGold))
                {
                    CurrGData.CurrSkinDic[skin.goodsID] = new DSkinData { SkinId = skin.goodsID, SkinPrefab = skin.skinName, GoodsPreId = skin.goodsPro };
                    ShowEff();
                }
            }
            ShowAdCount();
            // The parent is told after all skins are processed, so it sees every unlock from this
            // video at once.
            Parent.UpdateSkinState();
        });
    }

    /// <summary>
    /// 显示看视频次数，全解锁了就不能再看
    /// </summary>
    private void ShowAdCount()
    {
        int count;
        // Only the first skin's count and target are shown. itemList[0] requires pbItem to have at
        // least one id.
        CurrGData.CurrAdSkinDic.TryGetValue(itemList[0].goodsID, out count);
        Txt_AdCount.text = count + "/" + itemList[0].payGold;
        // The video button hides once every skin in the pack is owned.
        BuyButton.gameObject.SetActive(itemList.Exists(skin => !CurrGData.CurrSkinDic.ContainsKey(skin.goodsID)));
    }
}
