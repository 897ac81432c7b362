/*
 * Tests the lectern in the first classroom, which hires a teacher and then levels them up. Lectern
 * starts a game with income blocked, sets the money and presses the item so its buy panel is open.
 * Each later press of Buy spends the price from the table and adds that level's bonus to
 * CurrSecRevenue.
 */
using UnityEngine;
using Xunit;

public class TeacherTests : GameTest
{
    const string Item = "Canvas/Item_SelectItem/", Buy = Item + "Btn_SelectItem";

    static void Lectern(double money)
    {
        StartGame();
        Data.isCanAddGold = 1;
        Data.Money = money;
        Press("Floor1/Classroom1/Item4");
    }

    [Fact]
    public void HireThenLevelTakeTheTableGoldAddTheRowBonusAndStopAtTheTop()
    {
        Lectern(99);
        DClassRoom room = Data.map[0].roomList[1];
        double income = Data.CurrSecRevenue;
        // recruitTeacher payGold 100
        Assert.Equal("100", TextOf(Item + "Txt_SelectGold"));
        // 99 is below the 100 hire price, so nothing is spent and no teacher is hired.
        Click(Buy);
        Assert.Equal(99, Data.Money);
        Assert.False(room.isHaveTeacher);

        // hire: level 1 bonus 1; level 2: payGold 300, bonus 2, star 2
        Data.Money = 400;
        Click(Buy);
        Assert.Equal(300, Data.Money);
        Assert.Equal(income + 1, Data.CurrSecRevenue);
        Assert.Null(GameObject.Find("Canvas/TeacherAdvancedUI"));
        Click(Buy);
        Assert.Equal(0, Data.Money);
        Assert.Equal(income + 2, Data.CurrSecRevenue);
        Assert.Equal(2, room.CurrClassroomStar);
        Assert.Equal("Lectern Lv2", TextOf(Item + "Txt_SelectName"));
        Assert.Equal("MAX", TextOf(Item + "Txt_SelectGold"));
        Data.Money = 1000;
        // At MAX, a further press spends nothing.
        Click(Buy);
        Assert.Equal(1000, Data.Money);

        // the classroom's star-up leaves the lectern unbuilt
        Click("Canvas/MainUI/Btn_LevelUp");
        Click("Canvas/UpStarUI/Btn_TenGetReward");
        Assert.Equal(1, Data.map[0].GetBuildCount());
    }

    [Fact]
    public void ALevelUpRollsThePromotionUntilItsPanelCloses()
    {
        Lectern(400);
        Click(Buy);
        Click(Buy);
        // Two presses starting from 400 hire the teacher and then raise them to level 2, which
        // opens the promotion panel.
        Transform panel = GameObject.Find("Canvas/TeacherAdvancedUI").transform, cam = panel.Find("CurrCamera");
        Assert.Equal(2, panel.GetComponent<TeacherAdvancedUI_UICtrl>().level);
        // 100 then 50 degrees a second
        EngineLoop.Run(1);
        Assert.InRange(cam.localEulerAngles.y, 74f, 77f);

        // After 3.2 s in total, the camera is back at zero and the panel is inactive.
        EngineLoop.Run(2.2f);
        Assert.Equal("teacher_qingjuexing_1", panel.Find("PromotionAnimator").GetComponent<Animator>().currentState);
        Assert.Equal(Vector3.zero, cam.localEulerAngles);
        Assert.False(panel.gameObject.activeSelf);
    }
}
