/*
 * Drives the achievement panel through the game's own buttons, setting fields on the shared save
 * data first and then checking money, panel texts and stored progress. Each test starts the game,
 * opens the panel from the main screen and clicks the claim and box buttons of the first two rows,
 * a gold row and a build row. Together they check three things: a reached row pays once and moves
 * to its next target, an unreached row pays nothing, and the box pays only when its counter is
 * full.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AchievementTests : GameTest
{
    /// <summary>
    /// The row paths end in a slash so that child names can be appended directly.
    /// </summary>
    const string Gold = "Canvas/AchievementUI/ContentOne/Item_Achievement1/";
    const string Build = "Canvas/AchievementUI/ContentOne/Item_Achievement2/";

    [Fact]
    public void ReachedAchievementPaysOnceMovesOnAndFillsTheBox()
    {
        StartGame();
        Data.isCanAddGold = 1;
        // With exactly 1000 accumulated, the gold row reads 1000/1000, so its first target is
        // reached and its claim can pay.
        Data.MoneyAccumulate = 1000;
        Click("Canvas/MainUI/Btn_Achievement");
        Assert.Equal("Gold tycoon", TextOf(Gold + "Txt_Name"));
        Assert.Equal("1000/1000", TextOf(Gold + "Txt_Pro"));
        Assert.Equal("Builder", TextOf(Build + "Txt_Name"));
        Assert.Equal("1/2", TextOf(Build + "Txt_Pro"));
        Assert.Equal("0/3", TextOf("Canvas/AchievementUI/Emp_Box/Txt_BoxValue"));

        double money = Data.Money;
        Click(Gold + "Emp_Btn/Btn_NorGet");
        // The first claim pays 100 and raises the row's target to 10000 with a shown reward of
        // 1000, and the box counter moves from 0/3 to 1/3.
        Assert.Equal(money + 100, Data.Money);
        Assert.Equal("1000/10000", TextOf(Gold + "Txt_Pro"));
        Assert.Equal("1000", TextOf(Gold + "Txt_RewardValue"));
        Assert.Equal("1/3", TextOf("Canvas/AchievementUI/Emp_Box/Txt_BoxValue"));
        // At 1000/10000 the row is below its target, so a second click leaves Money unchanged and
        // the stored step for id 1 stays at 1.
        Click(Gold + "Emp_Btn/Btn_NorGet");
        Assert.Equal(money + 100, Data.Money);
        Assert.Equal(1, Data.AchievementDataDic[1]);
    }

    [Fact]
    public void UnreachedPaysNothingABuildReachesItWithATipAndTheVideoPaysDouble()
    {
        StartGame();
        Data.isCanAddGold = 1;
        Click("Canvas/MainUI/Btn_Achievement");
        double money = Data.Money;
        Click(Build + "Emp_Btn/Btn_NorGet");
        Click(Build + "Emp_Btn/Btn_GetReward");
        // The three-second wait would cover a video, but none opens and the dictionary stays
        // empty, so an unreached row starts nothing.
        EngineLoop.Run(3);
        Assert.Equal(money, Data.Money);
        Assert.Empty(Data.AchievementDataDic);
        Assert.Null(GameObject.Find("Canvas/VideoUI"));

        // One more level on this spot brings the build count to 2/2, which shows the tip panel and
        // a count of 1 on the main achievement button; the tip is gone four seconds later.
        GameObject.Find("Floor1/Classroom2/Item2").GetComponent<MapCreator>().AddLevel(1);
        Assert.Equal("Builder", TextOf("Canvas/AchievementTipsUI/Txt_Name"));
        Assert.Equal("1", TextOf("Canvas/MainUI/Btn_Achievement/Img_CanGetAchievement/Txt_Achievement"));
        Assert.Equal("2/2", TextOf(Build + "Txt_Pro"));
        EngineLoop.Run(4);
        Assert.Null(GameObject.Find("Canvas/AchievementTipsUI"));

        // The video claim pays 400 once the three seconds pass, moves the row to 2/5 and removes
        // the badge.
        Click(Build + "Emp_Btn/Btn_GetReward");
        EngineLoop.Run(3);
        Assert.Equal(money + 400, Data.Money);
        Assert.Equal("2/5", TextOf(Build + "Txt_Pro"));
        Assert.Null(GameObject.Find("Canvas/MainUI/Btn_Achievement/Img_CanGetAchievement"));
    }

    [Fact]
    public void BoxPaysOnlyWhenFullThenMovesToTheNextBox()
    {
        StartGame();
        Data.isCanAddGold = 1;
        // Both rows seeded as claimed once put the box at 2 of 3, so the first box click pays
        // nothing and the box id stays 1.
        Data.AchievementDataDic = new Dictionary<int, int> { { 1, 1 }, { 2, 1 } };
        Data.MoneyAccumulate = 10000;
        Click("Canvas/MainUI/Btn_Achievement");
        double money = Data.Money;
        Click("Canvas/AchievementUI/Emp_Box/Btn_GetBox");
        Assert.Equal(money, Data.Money);
        Assert.Equal(1, Data.AchievementBoxID);

        Click(Gold + "Emp_Btn/Btn_NorGet");
        // The gold row's second target is 10000, so this claim pays 1000, shows Emp_Over in place
        // of the buttons and fills the box to 3/3.
        Assert.Equal(money += 1000, Data.Money);
        Assert.NotNull(GameObject.Find(Gold + "Emp_Over"));
        Assert.Null(GameObject.Find(Gold + "Emp_Btn"));
        Assert.Equal("3/3", TextOf("Canvas/AchievementUI/Emp_Box/Txt_BoxValue"));

        Click("Canvas/AchievementUI/Emp_Box/Btn_GetBox");
        // The full box pays 1000 and moves to box 2, whose target is 4; at 3/4 a second box click
        // pays nothing.
        Assert.Equal(money + 1000, Data.Money);
        Assert.Equal(2, Data.AchievementBoxID);
        Assert.Equal("3/4", TextOf("Canvas/AchievementUI/Emp_Box/Txt_BoxValue"));
        Click("Canvas/AchievementUI/Emp_Box/Btn_GetBox");
        Assert.Equal(money + 1000, Data.Money);
    }
}
