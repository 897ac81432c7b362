/*
 * Covers the main screen's timed events: the boss and its erase button, the event item with its
 * reward panel, and the timers and weighted pick that add event items. Tests edit event weights in
 * ConfigMgr's table and force events by sending TestShowEvent or TestShowFloorEvent to
 * Canvas/MainUI through SendMessage.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EventAttackTests : GameTest
{
    const string Item = "Canvas/MainUI/Item_InsertEvent(Clone)";

    /// <summary>
    /// SendMessage calls the named method on every component of Canvas/MainUI.
    /// </summary>
    static void Send(string method) => GameObject.Find("Canvas/MainUI").SendMessage(method);

    // the floor events' weights: power cube (3), level-up (4), classroom star (5)
    static void SetWeights(params int[] weights)
    {
        // weights[0], [1] and [2] go to ids "3", "4" and "5"; Find returns null for a missing id,
        // so all three rows must be in the config.
        for (int i = 0; i < 3; i++)
            ConfigMgr.Instance._gameEvent.Find(e => e.id == (i + 3).ToString()).eventWeight = weights[i];
    }

    /// <summary>
    /// Clicking an item's icon removes that item, which is why a count of 0 follows the click.
    /// </summary>
    static int Items() => GameObject.Find("Canvas/MainUI").GetComponentsInChildren<Item_InsertEvent_UICtrl>().Length;

    [Fact]
    public void TheBossComesAndStaysOverAReloadAndEachFullEraseSendsTheGuardToHitIt()
    {
        StartGame();
        Transform main = GameObject.Find("Canvas/MainUI").transform;
        Assert.False(main.Find("Btn_Attack").gameObject.activeSelf);
        // 90 seconds brings the boss to floor 1; the reload then checks that it comes back from
        // the save.
        EngineLoop.Run(90);
        Assert.Equal(1, Data.boss.floor);
        Reload();

        BossAi boss = Object.FindObjectOfType<BossAi>();
        GameObject btn = GameObject.Find("Canvas/MainUI/Btn_Attack");
        Lister lister = btn.GetComponent<Lister>();
        Image bar = GameObject.Find("Canvas/MainUI/Btn_Attack/Img_AttackProgress").GetComponent<Image>();
        // Holding for 0.5 seconds fills about half the bar; releasing early keeps that fill and no
        // hit lands, so HitNum stays 3.
        lister.OnPointerDown(null);
        EngineLoop.Run(0.5f);
        lister.OnPointerUp(null);
        float half = bar.fillAmount;
        Assert.InRange(half, 0.45f, 0.55f);
        EngineLoop.Run(8);
        Assert.Equal(half, bar.fillAmount);
        Assert.Equal(3, boss.HitNum);

        // each full erase: the button waits, the guard runs over and hits once, the erase is back
        for (int hits = 2; hits >= 0; hits--)
        {
            // A 1.5-second hold fills the bar and disables the button; within eight seconds the
            // guard's hit lowers HitNum by one, and at 0 the boss data is cleared and the boss and
            // button are hidden.
            lister.OnPointerDown(null);
            EngineLoop.Run(1.5f);
            Assert.False(btn.GetComponent<Button>().interactable);
            lister.OnPointerUp(null);
            EngineLoop.Run(8);
            Assert.Equal(hits, boss.HitNum);
        }
        Assert.Null(Data.boss);
        Assert.False(btn.activeSelf);
        Assert.False(boss.gameObject.activeSelf);
    }

    [Fact]
    public void EventItemOpensItsPanelAndEachGetAddsItsRewardOnce()
    {
        StartGame();
        Data.isCanAddGold = 1;
        // With id 2 at weight 0, TestShowEvent picks id 1, the investor worth 300.
        ConfigMgr.Instance._gameEvent.Find(e => e.id == "2").eventWeight = 0;
        Send("TestShowEvent");
        Assert.Equal("1", Data.getCurMap().CurrSpecialEvent);
        Assert.Equal("300", TextOf(Item + "/Txt_EventValue"));
        Click(Item + "/Btn_EventIco");
        Assert.Equal(0, Items());
        Assert.Equal("An investor visits", TextOf("Canvas/InvestmentUI/Txt_EventName"));
        Assert.Equal("300", TextOf("Canvas/InvestmentUI/Txt_Gold"));
        double money = Data.Money;
        Click("Canvas/InvestmentUI/Btn_GetReward");
        Assert.Null(GameObject.Find("Canvas/InvestmentUI"));
        Assert.Equal(money + 300, Data.Money);

        Send("TestShowEvent");
        Click(Item + "/Btn_EventIco");
        // The ten-times claim pays nothing until its three-second video ends, then pays 900 (three
        // times 300) and closes the panel.
        Click("Canvas/InvestmentUI/Btn_TenGetReward");
        Assert.Equal(money + 300, Data.Money);
        EngineLoop.Run(3);
        Assert.Equal(money + 300 + 900, Data.Money);
        Assert.Null(GameObject.Find("Canvas/InvestmentUI"));
    }

    [Fact]
    public void TimersAddOneEventAtATimeAndTheWeightedPickSkipsZeroWeights()
    {
        StartGame();
        Data.isCanAddGold = 1;
        // One item appears within 56 seconds; 40 more seconds add no second item while it waits,
        // and no floor event is set.
        EngineLoop.Run(56);
        Assert.Equal(1, Items());
        Assert.NotNull(Data.getCurMap().CurrSpecialEvent);
        EngineLoop.Run(40);
        Assert.Equal(1, Items());
        Assert.Null(Data.getCurMap().CurrFloorEvent);

        // the level-up item opens its own event, though a later floor event was picked
        SetWeights(0, 1, 0);
        // The first call adds a level-up item (id 4), the second makes the power cube (id 3) the
        // current floor event, yet the second item still opens the level-up panel, whose plain
        // claim pays 500.
        Send("TestShowFloorEvent");
        SetWeights(1, 0, 0);
        Send("TestShowFloorEvent");
        Assert.Equal("3", Data.getCurMap().CurrFloorEvent);
        Object.FindObjectOfType<MainUI_UICtrl>().GetComponentsInChildren<Item_InsertEvent_UICtrl>()[1].transform.Find("Btn_EventIco").GetComponent<Button>().onClick.Invoke();
        Assert.Equal("Level-up reward", TextOf("Canvas/LevelUpUI/Txt_EventName"));
        Assert.Equal("1000", TextOf("Canvas/LevelUpUI/Btn_TenGetReward/Txt_TenGold"));
        double money = Data.Money;
        Click("Canvas/LevelUpUI/Btn_GetReward");
        Assert.Equal(money + 500, Data.Money);

        SetWeights(2, 1, 0);
        HashSet<string> picked = new HashSet<string>();
        // At weights 2:1:0, 50 picks should give both 3 and 4 and never 5; the chance of missing
        // id 4 is (2/3)^50, about 1.6e-9.
        for (int i = 0; i < 50; i++)
        {
            Send("TestShowFloorEvent");
            picked.Add(Data.getCurMap().CurrFloorEvent);
        }
        Assert.Equal(new HashSet<string>() { "3", "4" }, picked);
    }
}
