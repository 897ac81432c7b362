/*
 * Follows the quest chain of the current map. AddQuestValue adds progress to a quest type; once
 * the needed count is met, the reward goes into GData.Money, the quest moves from questlst to
 * questOverlst, and the next quest fills the single task item. The last two tests cover the
 * opening guide panel and the greeting bubble of the first student to reach reception.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class QuestTests : GameTest
{
    const string Task = "Canvas/MainUI/Emp_TaskList/Item_Task(Clone)/";

    [Fact]
    public void FinishingTheQuestPaysOnceAndShowsTheNext()
    {
        StartGame();
        GData g = ConfigMgr.Instance._gdata;
        Assert.Equal("Collect extra gold once", TextOf(Task + "Txt_TaskValueBase"));
        Assert.Equal("0/1", TextOf(Task + "Txt_TaskValue"));

        // what the add-gold reward calls
        double gold = g.Money;
        // Quest 1 needs a count of 1, so this single call completes it and pays its 100.
        ConfigMgr.Instance.AddQuestValue(1, 1);
        Assert.Equal(gold + 100, g.Money);
        EngineLoop.Step();
        Assert.Equal("+100", TextOf("Canvas/MainUI/Btn_Cash_Achievement/Txt_TaskGold"));
        Assert.Equal("Build the blackboard", TextOf(Task + "Txt_TaskValueBase"));
        Assert.Equal("0/1", TextOf(Task + "Txt_TaskValue"));
        Assert.Equal("1", Assert.Single(g.getCurMap().questOverlst).id);
        Assert.Equal("2", Assert.Single(g.getCurMap().questlst).id);

        gold = g.Money;
        // Repeating progress on a finished quest pays nothing and adds no second entry to
        // questOverlst.
        ConfigMgr.Instance.AddQuestValue(1, 1);
        Assert.Equal(gold, g.Money);
        Assert.Single(g.getCurMap().questOverlst);

        // the star-up that builds the blackboard counts for it: 700 paid, 200 back
        g.isCanAddGold = 1;
        Press("Floor1/Classroom2/Item2");
        Click("Canvas/MainUI/Btn_LevelUp");
        g.Money = 700;
        Click("Canvas/UpStarUI/Btn_TenGetReward");
        Assert.Equal(200, g.Money);
        // The star-up counted as building the blackboard, so quest 3 is now the only open quest.
        Assert.Equal("3", Assert.Single(g.getCurMap().questlst).id);
    }

    [Fact]
    public void ProgressBelowTheCountPaysNothingAndTheLastQuestLeaves()
    {
        StartGame();
        GData g = ConfigMgr.Instance._gdata;
        g.isCanAddGold = 1;
        ConfigMgr.Instance.AddQuestValue(1, 1);
        EngineLoop.Run(5);
        Assert.Null(GameObject.Find("Canvas/MainUI/Btn_Cash_Achievement"));
        // levelling the desk is not "Build the blackboard"; building the blackboard is
        Press("Floor1/Classroom1/Item1");
        Click("Canvas/Item_SelectItem/Btn_SelectItem");
        Assert.Equal("2", Assert.Single(g.getCurMap().questlst).id);
        Press("Floor1/Classroom2/Item2");
        Click("Canvas/Item_SelectItem/Btn_SelectItem");
        Assert.Equal("3", Assert.Single(g.getCurMap().questlst).id);
        double gold = g.Money;
        // 1500 of the 2000 needed pays nothing; the counter shows the partial progress after the
        // next frame.
        ConfigMgr.Instance.AddQuestValue(3, 1500);
        Assert.Equal(gold, g.Money);
        EngineLoop.Step();
        Assert.Equal("1500/2000", TextOf(Task + "Txt_TaskValue"));
        // the complete item came back from its pool, not a second one
        Assert.Single(Resources.FindObjectsOfTypeAll<Item_CompleteTask_UICtrl>());

        // The remaining 500 reaches 2000 and pays this quest's 500. With no quest left, the task
        // item's text is gone.
        ConfigMgr.Instance.AddQuestValue(3, 500);
        Assert.Equal(gold + 500, g.Money);
        EngineLoop.Step();
        Assert.Empty(g.getCurMap().questlst);
        Assert.Equal(3, g.getCurMap().questOverlst.Count);
        Assert.Null(GameObject.Find(Task + "Txt_TaskValue"));
    }

    [Fact]
    public void TheGuideTypesItsLineAndCannotCloseInItsFirstSecond()
    {
        StartGame(0.1f);
        Assert.Equal("Father", TextOf("Canvas/FatherUI/Txt_FatherName"));
        Click("Canvas/FatherUI/Btn_Close");
        Assert.NotNull(GameObject.Find("Canvas/FatherUI"));

        // The line is typed out one letter at a time: after 3.4 more seconds only "Wel" shows, and
        // after 6 more the whole sentence is there.
        EngineLoop.Run(3.4f);
        Assert.Equal("Wel", TextOf("Canvas/FatherUI/Txt_Talk"));
        EngineLoop.Run(6);
        Assert.Equal("Welcome to the school!", TextOf("Canvas/FatherUI/Txt_Talk"));
        Click("Canvas/FatherUI/Btn_Close");
        Assert.Null(GameObject.Find("Canvas/FatherUI"));
    }

    [Fact]
    public void AStudentReachingReceptionShowsItsBubbleForItsTimeThenItGoesBackToThePool()
    {
        StartGame(3.3f);
        const string Bubble = "Canvas/MainUI/Item_Expressions(Clone)";
        Item_Expressions_UICtrl bubble = Object.FindObjectOfType<Item_Expressions_UICtrl>();
        Assert.Equal("Welcome to the school!", TextOf(Bubble + "/Txt_Value"));
        EngineLoop.Step();
        Assert.Equal(new Vector3(0, 2, 5), bubble.transform.position);

        // The bubble hides once its display time has passed, and it is shown again for the next
        // arrival using the same pooled object, never a second one.
        EngineLoop.Run(2.5f);
        Assert.False(bubble.gameObject.activeSelf);
        EngineLoop.Run(1);
        Assert.True(bubble.gameObject.activeSelf);
        Assert.Single(Resources.FindObjectsOfTypeAll<Item_Expressions_UICtrl>());
    }
}
