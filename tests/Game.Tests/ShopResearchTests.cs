/*
 * Drives the skin shop and the research panel from the main screen. Skins are bought with gold or
 * unlocked by watching gift videos, and wearing one adds to SkinRevenue. Research projects cost
 * gold and take a set time to finish, then raise ProAddGold on the classrooms; the floor project
 * can also be finished with a video.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopResearchTests : GameTest
{
    const string Skin1 = "Canvas/SkinShopUI/Content/Item_Skin1/";
    const string Research = "Canvas/ResearchUI/Content/";

    [Fact]
    public void GoldSkinIsBoughtOnceRefusedWhenShortAndWearingRaisesIncome()
    {
        StartGame();
        Click("Canvas/MainUI/RightTop");
        Assert.Equal("Blue suit", TextOf(Skin1 + "Txt_Name"));
        Assert.Equal("0/3", TextOf("Canvas/SkinShopUI/Content/Item_Skin2/Img_BuyClothByAd/Txt_AdCount"));

        // 299 is one short of the 300 price, so the purchase is refused, and neither the money nor
        // the owned skins change.
        Data.Money = 299;
        Click(Skin1 + "Btn_BuyCloth");
        Assert.Equal("Not enough gold", TextOf("Canvas/MsgBox/Txt_TipsValue"));
        Assert.Equal(299, Data.Money);
        Assert.Empty(Data.CurrSkinDic);

        Data.Money = 500;
        Click(Skin1 + "Btn_BuyCloth");
        Assert.Equal(200, Data.Money);
        Assert.Null(GameObject.Find(Skin1 + "Btn_BuyCloth"));
        Assert.Equal(0.0, Data.SkinRevenue);

        // Buying alone adds no revenue. Dressing sets CurrSkin and adds 0.1, so the base 1/s shows
        // as 1.1/s.
        Click(Skin1 + "Btn_Dress");
        Assert.Equal(1, Data.CurrSkin);
        Assert.Equal(0.1, Data.SkinRevenue, 6);
        Assert.Equal("Wearing", TextOf(Skin1 + "Txt_Dressing"));
        Assert.Null(GameObject.Find(Skin1 + "Btn_Dress"));
        Assert.Equal("1.1/s", TextOf("Canvas/MainUI/Txt_SecRevenue"));
    }

    [Fact]
    public void GiftVideosUnlockTheAdSkinAtTheNeededCount()
    {
        StartGame();
        Click("Canvas/MainUI/RightTop");
        // Each video raises the skin's count in CurrAdSkinDic by one after its three seconds, and
        // the skin is owned only once the third video is counted.
        for (int i = 1; i <= 3; i++)
        {
            Assert.False(Data.CurrSkinDic.ContainsKey(2));
            Click("Canvas/SkinShopUI/Content/GiftItemSkin3/BuyButton");
            EngineLoop.Run(3);
            Assert.Equal(i, Data.CurrAdSkinDic[2]);
        }
        Assert.True(Data.CurrSkinDic.ContainsKey(2));
        Assert.Null(GameObject.Find("Canvas/SkinShopUI/Content/GiftItemSkin3/BuyButton"));
        Assert.NotNull(GameObject.Find("Canvas/SkinShopUI/Content/Item_Skin2/Btn_Dress"));
    }

    [Fact]
    public void ResearchUpgradeFollowsProjectPayAndFinishesAfterItsDays()
    {
        StartGame();
        Data.isCanAddGold = 1;
        Data.Money = 500;
        Click("Canvas/MainUI/Emp_ResearchTime");
        Assert.Equal("100", TextOf(Research + "Item_Research0/Txt_UpGold"));

        // This project is refused with the short-of-gold message, and the 500 is kept.
        Click(Research + "Item_Research1/Btn_UpLevel");
        Assert.Equal("Not enough gold", TextOf("Canvas/MsgBox/Txt_TipsValue"));
        Assert.Equal(500, Data.Money);

        Click(Research + "Item_Research0/Btn_UpLevel");
        Assert.Equal(400, Data.Money);
        Assert.Equal("0/1", TextOf("Canvas/MainUI/Emp_ResearchTime/Txt_ResearchTime"));
        // While the first project runs, the other project's button is disabled.
        Assert.False(GameObject.Find(Research + "Item_Research1/Btn_UpLevel").GetComponent<Button>().interactable);

        // The project takes longer than 55 seconds and at most 65, so the level changes only
        // during the second wait.
        EngineLoop.Run(55);
        Assert.Equal(0, Data.CommonResearchDic[0].Level);
        EngineLoop.Run(10);
        Assert.Equal(1, Data.CommonResearchDic[0].Level);
        Assert.Equal("Lv.1", TextOf(Research + "Item_Research0/Txt_Level"));
        Assert.Equal("1500", TextOf(Research + "Item_Research0/Txt_UpGold"));
        Assert.Equal(1, Data.map[0].roomList[1].ProAddGold);
        // Each of the floor's two classrooms gets the project's bonus.
        Assert.Equal("3/s", TextOf("Canvas/MainUI/Txt_SecRevenue"));
        Assert.Null(GameObject.Find("Canvas/MainUI/Emp_ResearchTime/Txt_ResearchTime"));

        // 楼层项目存在那层，看视频直接做完
        Data.Money = 2000;
        Click(Research + "Item_Research1/Btn_UpLevel");
        Assert.True(Data.map[0].CurrResearchDic[1].isDoing);
        // The video finishes the floor project after three seconds instead of its full time,
        // raising ProAddGold from 1 to 0.2 * 20 + 1.
        Click(Research + "Item_ResearchDeve/Img_BG/Img_Ad");
        EngineLoop.Run(3);
        Assert.Equal(1, Data.map[0].CurrResearchDic[1].Level);
        Assert.Equal(0.2 * 20 + 1, Data.map[0].roomList[1].ProAddGold, 4);
    }
}
