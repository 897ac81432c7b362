/*
 * Exercises the main screen's gold flow through the GameTest harness. Each test calls StartGame
 * first, then advances time with EngineLoop.Run or Step, presses controls by their hierarchy path
 * and emits UI events through EventMgr, and finally reads results back from Data and from
 * on-screen text. Setting Data.isCanAddGold to 1 stops the per-second income, so the later money
 * checks see only the reward being tested.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainScreenTests : GameTest
{
    [Fact]
    public void IncomeAccruesEachSecondUnlessBlocked()
    {
        StartGame();
        // Both totals are captured after StartGame, so the checks below measure only the next
        // three seconds at 1 per second, which gives money + 3.
        double money = Data.Money, accumulate = Data.MoneyAccumulate;
        EngineLoop.Run(3);
        Assert.Equal(money + 3, Data.Money);
        Assert.Equal(accumulate + 3, Data.MoneyAccumulate);
        Assert.Equal(Data.Money.ToString("0"), TextOf("Canvas/MainUI/Txt_Gold"));

        // With the flag at 1, the same three seconds add nothing, and Money stays at money + 3.
        Data.isCanAddGold = 1;
        EngineLoop.Run(3);
        Assert.Equal(money + 3, Data.Money);
    }

    [Fact]
    public void AddGoldRewardIsAddedOnce()
    {
        StartGame();
        Data.isCanAddGold = 1;
        Click("Canvas/MainUI/Btn_AddGold");
        Click("Canvas/MainUI/Btn_AddGold");
        // Two clicks and an event all ask for the panel, yet exactly one AddGoldUI must exist.
        EventMgr.Instance.Emit("UIEvent_ShowAddGoldUI", "123");
        Assert.Single(Object.FindObjectsOfType<AddGoldUI_UICtrl>());
        Assert.Equal("60", TextOf("Canvas/AddGoldUI/Txt_GetValue"));
        Assert.Equal("0", TextOf("Canvas/AddGoldUI/Txt_Time"));

        // the reward also finishes the first quest, which pays its 100
        double money = Data.Money + 100;
        Click("Canvas/AddGoldUI/Btn_GetReward");
        Assert.Equal(money + 60, Data.Money);
        Assert.Null(GameObject.Find("Canvas/AddGoldUI"));
        // Three more seconds with income blocked show that no later frame pays the reward a second
        // time.
        EngineLoop.Run(3);
        Assert.Equal(money + 60, Data.Money);

        // closed, so the balloon screen's event opens it again, with the count taken
        EventMgr.Instance.Emit("UIEvent_ShowAddGoldUI", "123");
        EngineLoop.Step();
        Assert.Equal("1", TextOf("Canvas/AddGoldUI/Txt_Time"));
    }

    [Fact]
    public void PopupsAreSpacedAndGoBackToTheirPool()
    {
        StartGame();
        Data.isCanAddGold = 1;
        EventMgr.Instance.Emit("UIEvent_AddGetGold", "+60");
        EventMgr.Instance.Emit("UIEvent_AddGetGold", "+70");
        EngineLoop.Step();
        GameObject first = GameObject.Find("Canvas/MainUI/Emp_AddGetGold/Emp_Get_Gold");
        Assert.Equal("+60", first.GetComponent<Item_AddGetGold_UICtrl>().GetComponentInChildren<Text>().text);
        Assert.Single(Object.FindObjectsOfType<Item_AddGetGold_UICtrl>());
        // The queued +70 popup appears only after 0.6 s, so popups are shown one after another
        // rather than together.
        EngineLoop.Run(0.6f);
        Assert.Equal(2, Object.FindObjectsOfType<Item_AddGetGold_UICtrl>().Length);

        // By 2 s in total, the first popup is deactivated rather than destroyed, and the next
        // event reuses that same object.
        EngineLoop.Run(1.4f);
        Assert.False(first.activeSelf);
        EventMgr.Instance.Emit("UIEvent_AddGetGold", "+80");
        EngineLoop.Step();
        Assert.True(first.activeSelf);
        Assert.Equal("+80", first.GetComponentInChildren<Text>().text);

        EventMgr.Instance.Emit("UIEvent_ShowTips", "a");
        EventMgr.Instance.Emit("UIEvent_ShowTips", "b");
        EngineLoop.Step();
        Assert.Equal("a", TextOf("Canvas/MainUI/Item_Tips/Txt_TipsValue"));
        EngineLoop.Run(0.6f);
        Assert.Equal(2, Object.FindObjectsOfType<Item_Tips_UICtrl>().Length);

        // idle pooled items are cleared every 20 s
        EngineLoop.Run(20);
        Assert.True(first == null);
    }
}
