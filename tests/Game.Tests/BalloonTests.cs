/*
 * Plays the balloon mini game from the main screen: opening it, clearing levels by holding the
 * shoot button, single hits, upgrades, the timeout recovery and the clearance rewards. Time passes
 * only through EngineLoop.Run, so each wait is sized to let one timer or animation finish before
 * the test reads the shared save data or the scene.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class BalloonTests : GameTest
{
    const string UI = "Canvas/MiniGameBallonUI/";

    /// <summary>
    /// From the main screen through the loading page to the balloon screen.
    /// </summary>
    static void OpenMiniGame()
    {
        StartGame();
        Click("Canvas/MainUI/Btn_MiniGame");
        // 1.5 seconds must be enough for the loading page to close, or the assert fails.
        EngineLoop.Run(1.5f);
        Assert.Null(GameObject.Find("Canvas/MiniGameLoadingUI"));
    }

    [Fact]
    public void ShootingDownEveryBalloonWinsAndTheNextLevelStarts()
    {
        OpenMiniGame();
        Click(UI + "Btn_StartGame");
        // Only a press is sent, with no release, so shooting stays held for the whole wait that
        // follows.
        GameObject.Find(UI + "Btn_Shoot").GetComponent<Lister>().OnPointerDown(new PointerEventData(null));
        EngineLoop.Run(5);
        // Level 1 pays 120 gold and 3 fragments and moves the level counter to 2.
        Assert.Equal("Level 1 cleared! Gold +120, fragments +3", TextOf(UI + "tips"));
        Assert.Equal(3, Data.BalloonFragment);
        Assert.Equal(2, Data.BalloonLevel);
        Assert.Equal("Start level 2", TextOf(UI + "Btn_StartGame/Txt_StartGame"));

        Click(UI + "Btn_StartGame");
        EngineLoop.Run(1.1f);
        // FindObjectsOfTypeAll also returns inactive objects, so this counts all five level-2
        // balloons with 2 HP each, while FindObjectsOfType shows only one active after 1.1
        // seconds.
        EnemyBallon[] balloons = Resources.FindObjectsOfTypeAll<EnemyBallon>();
        Assert.Equal(5, balloons.Length);
        Assert.All(balloons, b => Assert.Equal(2f, b.HP));
        Assert.Single(Object.FindObjectsOfType<EnemyBallon>());
    }

    [Fact]
    public void SpecialStartedOnTheLastHitEndsAndTheNextLevelWaitsForShoot()
    {
        StartGame();
        // With level 3 and attack level 3 set before opening, the level clears within three
        // seconds, and its last hit leaves the special shot running.
        Data.BalloonLevel = 3;
        Data.BalloonAttLevel = 3;
        Click("Canvas/MainUI/Btn_MiniGame");
        EngineLoop.Run(1.5f);
        Click(UI + "Btn_StartGame");
        GameObject.Find(UI + "Btn_Shoot").GetComponent<Lister>().OnPointerDown(new PointerEventData(null));
        EngineLoop.Run(3);
        Assert.Equal("Level 3 cleared! Gold +300, fragments +3", TextOf(UI + "tips"));
        Assert.True(Object.FindObjectOfType<BallonCtrl>().SPshooting);

        // Seven seconds later the special has ended; level 4 then runs five seconds with nothing
        // killed, so fragments stay at 3 and the one active balloon keeps 30 HP, since shooting
        // waits for a new press.
        EngineLoop.Run(7);
        Click(UI + "Btn_StartGame");
        EngineLoop.Run(5);
        Assert.Equal(3, Data.BalloonFragment);
        Assert.Equal(30f, Object.FindObjectOfType<EnemyBallon>().HP);
    }

    [Fact]
    public void BalloonTakesOneHitPerTimerAndDropsWhenItsHpIsGone()
    {
        OpenMiniGame();
        Click(UI + "Btn_StartGame");
        EngineLoop.Run(1.1f);
        EnemyBallon e = Object.FindObjectOfType<EnemyDetector>().e;
        // BeHit returns true only when the hit lands: a second hit at the same instant is refused,
        // and after 0.2 seconds the next 0.5 hit kills the balloon.
        Assert.True(e.BeHit(0.5f));
        Assert.False(e.BeHit(0.5f));
        Assert.False(e.death);
        EngineLoop.Run(0.2f);
        Assert.True(e.BeHit(0.5f));
        Assert.True(e.death);
        // The kill gives one fragment, and the level's bonus entry at index 1 reads 40.
        Assert.Equal(1, Data.BalloonFragment);
        Assert.Equal(40, Object.FindObjectOfType<BallonLevelData>().bonus[1]);
    }

    [Fact]
    public void UpgradeTakesGoldAndFragmentsOnceAndRefusesWhenShortOrAtMax()
    {
        OpenMiniGame();
        // 150 gold with no fragments is refused with a message and the level stays 1.
        Data.Money = 150;
        Click(UI + "leftDown/Btn_Att_Up");
        Assert.Equal(1, Data.BalloonAttLevel);
        Assert.Equal("Not enough gold or fragments", TextOf("Canvas/MsgBox/Txt_TipsValue"));

        // With one fragment the upgrade takes 100 gold and the fragment, so 150 becomes 50, and
        // the controller's att becomes 2.
        Data.BalloonFragment = 1;
        Click(UI + "leftDown/Btn_Att_Up");
        Assert.Equal(2, Data.BalloonAttLevel);
        Assert.Equal(50, Data.Money);
        Assert.Equal(0, Data.BalloonFragment);
        Assert.Equal("Lv.2", TextOf(UI + "leftDown/attLevel"));
        Assert.Equal(2f, Object.FindObjectOfType<BallonCtrl>().att);

        // Special attack level 3 is refused as the maximum even with plenty of gold and fragments.
        Data.BalloonSpAttLevel = 3;
        Data.Money = 10000;
        Data.BalloonFragment = 10;
        Click(UI + "leftDown/Btn_SpAtt_Up");
        Assert.Equal(3, Data.BalloonSpAttLevel);
        Assert.Equal("Already at max level", TextOf("Canvas/MsgBox/Txt_TipsValue"));
    }

    [Fact]
    public void RunningOutOfTimeOffersOneVideoRecoveryThenLoses()
    {
        OpenMiniGame();
        Click(UI + "Btn_StartGame");
        // 31 seconds runs past the level timer and opens the recovery panel; watching its video
        // returns the game to Playing.
        EngineLoop.Run(31);
        Click("Canvas/MiniGameBallonWinRevocery/Btn_Watch_Ad");
        EngineLoop.Run(3);
        Assert.Null(GameObject.Find("Canvas/MiniGameBallonWinRevocery"));
        Assert.Equal(BallonGameStatus.Playing, Object.FindObjectOfType<BallonCtrl>().gameStatus);

        // After the second timeout no recovery is offered: the lose panel shows +0 and every
        // balloon is removed.
        EngineLoop.Run(30);
        Assert.Null(GameObject.Find("Canvas/MiniGameBallonWinRevocery"));
        Assert.Equal("+0", TextOf("Canvas/MiniGameBallonLoseUI/goldTxt"));
        Assert.Empty(Object.FindObjectsOfType<EnemyBallon>());

        // skillUpBtn on the lose panel puts the game back to Ready with the start button shown.
        Click("Canvas/MiniGameBallonLoseUI/skillUpBtn");
        Assert.Equal(BallonGameStatus.Ready, Object.FindObjectOfType<BallonCtrl>().gameStatus);
        Assert.NotNull(GameObject.Find(UI + "Btn_StartGame"));
    }

    [Fact]
    public void ClearanceRewardPaysOnceWhenTheLevelIsReached()
    {
        OpenMiniGame();
        // With level 2 reached, item 1 pays once across two clicks (500 gold, 1 fragment) and item
        // 2 pays nothing, so the claimed list holds only 1.
        Data.BalloonLevel = 2;
        Click(UI + "Btn_GiftReward");
        double money = Data.Money;
        Click("Canvas/BallonClearanceUI/Content/Item_1/Btn_GetReward");
        Click("Canvas/BallonClearanceUI/Content/Item_1/Btn_GetReward");
        Click("Canvas/BallonClearanceUI/Content/Item_2/Btn_GetReward");
        Assert.Equal(money + 500, Data.Money);
        Assert.Equal(1, Data.BalloonFragment);
        Assert.Equal(new[] { 1 }, Data.CurrGetBalloonReward);
        Assert.Equal("Claimed", TextOf("Canvas/BallonClearanceUI/Content/Item_1/Btn_GetReward/Txt_GetReward"));
    }
}
