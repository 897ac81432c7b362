/*
 * One card in the skin shop. Start runs UpdateUI once with isInit, which caches GData and the
 * parent shop, fills the fixed texts and wires the buy and dress buttons; later redraws through
 * OnUpdataChangeSkinState only refresh the owned, worn and price states. Buying adds a DSkinData
 * to CurrSkinDic, and dressing sets CurrSkin and SkinRevenue; both then ask the parent shop to
 * refresh its cards. CurrSkinData must be assigned before Start.
 */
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
    /// Toggles the red highlight.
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
    /// Guards against lost rendering.
    /// </summary>
    private float tempTime = 0; //防止渲染丢失
    public void OnUpdataChangeSkinState()
    {
        // Passing false skips adding the button listeners again, which would make one click buy or
        // dress twice.
        UpdateUI(false);
    }

    /// <summary>
    /// 打开商店后第一次显示
    /// </summary>
    private void Start()
    {
        UpdateUI(true);
    }

    /// <summary>
    /// 显示皮肤状态：没有(锁)时按金币、看视频次数或碎片买，有了可以穿，正在穿
    /// </summary>
    private void UpdateUI(bool isInit)
    {
        if (isInit)
        {
            CurrGData = ConfigMgr.Instance._gdata;
            Parent = GetComponentInParent<SkinShopUI_UICtrl>();
            Txt_Name.text = CurrSkinData.goodsName;
            Txt_Value.text = CurrSkinData.goodsDes;
            Txt_Dressing.text = ConfigMgr.Instance.GetLanguage(101202);
            Btn_BuyCloth.onClick.AddListener(OnClickBuyCloth);
            Btn_Dress.onClick.AddListener(OnClickDress);
        }
        int id = CurrSkinData.goodsID;
        // Owning a skin means only that its id is a key in CurrSkinDic.
        bool isHave = CurrGData.CurrSkinDic.ContainsKey(id);
        Img_Lock.SetActive(!isHave);
        Txt_Dressing.gameObject.SetActive(CurrGData.CurrSkin == id);
        // Dress appears only for an owned skin that is not worn; the worn skin shows the dressing
        // label instead.
        Btn_Dress.gameObject.SetActive(isHave && CurrGData.CurrSkin != id);
        // 看视频的皮肤在礼包里看，这里只显示次数
        Btn_BuyCloth.gameObject.SetActive(!isHave && CurrSkinData.payType != 2);
        Img_BuyClothByAd.SetActive(!isHave && CurrSkinData.payType == 2);
        // These price icons depend on payType alone, not on ownership: 1 gold, 2 video, 3
        // fragments.
        Img_BuyCloth.SetActive(CurrSkinData.payType == 1);
        Img_BuyFragments.SetActive(CurrSkinData.payType == 3);
        Txt_CostGold.text = CurrSkinData.payGold;
        // payGold also holds the required count, e.g. 2 videos watched with payGold "5" shows 2/5;
        // the fragment line uses the same target.
        Txt_AdCount.text = GetCount(CurrGData.CurrAdSkinDic) + "/" + CurrSkinData.payGold;
        Txt_CostFragments.text = GetCount(CurrGData.CurrFragmentsSkinDic) + "/" + CurrSkinData.payGold;
    }

    /// <summary>
    /// 这个皮肤记下的次数（看视频次数、碎片数）
    /// </summary>
    private int GetCount(System.Collections.Generic.Dictionary<int, int> dic)
    {
        int count;
        // TryGetValue leaves count at 0 when the skin has no entry.
        dic.TryGetValue(CurrSkinData.goodsID, out count);
        return count;
    }

    /// <summary>
    /// 用金币或碎片买皮肤，不够就提示
    /// </summary>
    private void OnClickBuyCloth()
    {
        // payGold is kept as a string; for fragment skins it is the fragment price.
        int cost = int.Parse(CurrSkinData.payGold);
        if (CurrSkinData.payType == 1)
        {
            if (CurrGData.Money < cost)
            {
                ShowMsgBoxTran.Show("101201");
                return;
            }
            CurrGData.Money -= cost;
        }
        else
        {
            // Any payType other than 1 is paid in fragments; the button is hidden for payType 2.
            if (GetCount(CurrGData.CurrFragmentsSkinDic) < cost)
            {
                ShowMsgBoxTran.Show("101203");
                return;
            }
            // The stored count is reduced in place, e.g. 12 fragments less a price of 10 leaves 2.
            CurrGData.CurrFragmentsSkinDic[CurrSkinData.goodsID] -= cost;
        }
        // This entry is what makes the skin count as owned; the cards learn of it through
        // Parent.UpdateSkinState.
        CurrGData.CurrSkinDic[CurrSkinData.goodsID] = new DSkinData { SkinId = CurrSkinData.goodsID, SkinPrefab = CurrSkinData.skinName, GoodsPreId = CurrSkinData.goodsPro };
        Parent.UpdateSkinState();
    }

    /// <summary>
    /// 穿上皮肤，皮肤加成算进收益
    /// </summary>
    private void OnClickDress()
    {
        CurrGData.CurrSkin = CurrSkinData.goodsID;
        // FixProf is a percent, e.g. 25 gives SkinRevenue 0.25.
        CurrGData.SkinRevenue = ConfigMgr.Instance._goodsPro.Find(p => p.id == CurrSkinData.goodsPro).FixProf * 0.01;
        ConfigMgr.Instance.RefreshMoneyAdd();
        Parent.UpdateSkinState();
    }
}
