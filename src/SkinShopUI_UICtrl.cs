/*
 * Builds the skin shop when UI_manager opens it. It adds a row per skin and a gift row per
 * fragment pack from ConfigMgr, all under Content. Later it refreshes only the skin rows when a
 * skin is bought or worn.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 皮肤商店界面
/// </summary>
public class SkinShopUI_UICtrl : UI_ctrl
{
    /// <summary>
    /// 皮肤和礼包的父节点
    /// </summary>
    private Transform Content;
    private List<Item_Skin_UICtrl> skinItems = new List<Item_Skin_UICtrl>();

    /// <summary>
    /// 列出皮肤和碎片礼包（两个列表的第0个是空位）
    /// </summary>
    public override void OnInit()
    {
        base.OnInit();
        ConfigMgr config = ConfigMgr.Instance;
        // A list with one entry or none produces no rows.
        for (int i = 1; i < config.skinLst.Count; i++)
        {
            Item_Skin_UICtrl item = Instantiate(Resources.Load<GameObject>("UI/Item_Skin"), Content).GetComponent<Item_Skin_UICtrl>();
            // Rows are named with the goods id, so goodsID 5 gives Item_Skin5.
            item.name = "Item_Skin" + config.skinLst[i].goodsID;
            item.CurrSkinData = config.skinLst[i];
            // Only skin rows are kept, so UpdateSkinState reaches them but not the gift rows.
            skinItems.Add(item);
        }
        for (int i = 1; i < config.FragmentsLst.Count; i++)
        {
            GiftItemSkin_UICtrl gift = Instantiate(Resources.Load<GameObject>("UI/GiftItemSkin"), Content).GetComponent<GiftItemSkin_UICtrl>();
            gift.name = "GiftItemSkin" + config.FragmentsLst[i].goodsID;
            gift.CurrSkinData = config.FragmentsLst[i];
        }
    }

    /// <summary>
    /// 皮肤买了或穿了，每个皮肤刷新状态
    /// </summary>
    public void UpdateSkinState()
    {
        foreach (Item_Skin_UICtrl item in skinItems)
            item.OnUpdataChangeSkinState();
    }

    void OnClose()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }
}
