/*
 * Checks the main-screen panels: turntable rolls and prizes, the double revenue buff, daily
 * sign-in and the notice list. A new day is simulated by writing an earlier value into a
 * LocalStorageMgr key, then reopening the panel or reloading the game.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainScreenPanelsTests : GameTest
{
    /// <summary>
    /// GameObject.Find returns null for a missing or inactive object, so both count as not active
    /// here.
    /// </summary>
    static bool Active(string path)
    {
        GameObject g = GameObject.Find(path);
        return g != null && g.activeInHierarchy;
    }

    [Fact]
    public void RollSetsAPrizeThatPaysOnceAndIsRefusedWhilePending()
    {
        StartGame();
        Data.isCanAddGold = 1;
        Click("Canvas/MainUI/Btn_Turntable");
        Assert.Equal("1", TextOf("Canvas/TurntableUI/Txt_Times"));
        Click("Canvas/TurntableUI/Btn_Roll");
        EngineLoop.Run(3.5f);
        // A roll stores the prize and its countdown; the panel shows the prize and the time as
        // mm:ss, the free count drops to 0 and the ad icon shows on the roll button.
        int prize = Data.CurrTurntablePrize, time = Data.CurrTurntablePrizeTime;
        Assert.True(time > 0);
        Assert.Equal(prize.ToString(), TextOf("Canvas/TurntableUI/Emp_Prize/Txt_PrizeValue"));
        Assert.Equal(System.TimeSpan.FromSeconds(time).ToString(@"mm\:ss"), TextOf("Canvas/TurntableUI/Emp_Prize/Txt_Time"));
        Assert.Equal("0", TextOf("Canvas/TurntableUI/Txt_Times"));
        Assert.True(Active("Canvas/TurntableUI/Btn_Roll/Img_ad"));

        // a prize counting down: no roll, no video
        Click("Canvas/TurntableUI/Btn_Roll");
        Assert.Null(GameObject.Find("Canvas/VideoUI"));
        double money = Data.Money;
        // Waiting three seconds past the countdown pays the prize once, keeps its value and shows
        // Received.
        EngineLoop.Run(time + 3);
        Assert.Equal(prize, Data.CurrTurntablePrize);
        Assert.Equal(money + prize, Data.Money);
        Assert.Equal("Received", TextOf("Canvas/TurntableUI/Emp_Prize/Txt_Time"));

        // no rolls left: the roll goes through a video
        Click("Canvas/TurntableUI/Btn_Roll");
        // With no free rolls left, the roll opens VideoUI, and a new countdown starts after 5.5
        // seconds.
        Assert.NotNull(GameObject.Find("Canvas/VideoUI"));
        EngineLoop.Run(5.5f);
        Assert.True(Data.CurrTurntablePrizeTime > 0);

        // the next day brings the free roll back
        LocalStorageMgr.Save_Int_AB(LocalStorageMgr.Previously_LoginTime, 20000101);
        // The earlier login value makes the reload count as a new day, so the free roll is back.
        Reload();
        Click("Canvas/MainUI/Btn_Turntable");
        Assert.Equal("1", TextOf("Canvas/TurntableUI/Txt_Times"));
    }

    [Fact]
    public void RollsFollowTheWeights()
    {
        StartGame();
        Click("Canvas/MainUI/Btn_Turntable");
        // The counts are indexed by prize goods id, so seven slots hold ids 1 to 6; setting the
        // time to 1 and waiting a second ends each prize so the next roll is accepted.
        int[] n = new int[7];
        for (int i = 0; i < 500; i++)
        {
            Click("Canvas/TurntableUI/Btn_Roll");
            EngineLoop.Run(5.5f);
            n[Data.CurrTurntablePrizeGoods]++;
            Data.CurrTurntablePrizeTime = 1;
            EngineLoop.Run(1);
        }
        // weights 30:25:20:12:8:5
        Assert.True(n[1] > n[4] && n[4] > n[6] && n[6] > 0, string.Join(",", n));
    }

    [Fact]
    public void BuffFromItsButtonExpiresAtItsTimeAndItsIncomeFactorEnds()
    {
        StartGame();
        Click("Canvas/MainUI/Emp_BuffLst/DoubleRevenue/button");
        EngineLoop.Run(3);
        // The buff doubles revenue from 1/s to 2/s, and a reload keeps it on its own button with
        // no event buff item.
        Assert.Equal("2/s", TextOf("Canvas/MainUI/Txt_SecRevenue"));
        // kept over a reload on its own button, not as an event buff
        Reload();
        Assert.Equal("2/s", TextOf("Canvas/MainUI/Txt_SecRevenue"));
        Assert.Null(GameObject.Find("Canvas/MainUI/Emp_BuffLst/Item_EventBuff(Clone)"));
        EngineLoop.Run(BuffHandler.VideoBuffTime - 15);
        // At this point the countdown is under a minute and the buff is still on; ten seconds
        // later the buff list is empty, revenue is 1/s and the get image shows again.
        Assert.StartsWith("00:", TextOf("Canvas/MainUI/Emp_BuffLst/DoubleRevenue/Img_TimeBase/Txt_BuffBtn"));
        Assert.True(Data.isDoubleRevenue);
        EngineLoop.Run(10);
        Assert.Empty(Data.buffDatas);
        Assert.False(Data.isDoubleRevenue);
        Assert.Equal("1/s", TextOf("Canvas/MainUI/Txt_SecRevenue"));
        Assert.True(Active("Canvas/MainUI/Emp_BuffLst/DoubleRevenue/Img_GetBase"));
    }

    [Fact]
    public void SignInDayPaysOnceADay()
    {
        StartGame();
        Data.isCanAddGold = 1;
        Assert.True(Active("Canvas/MainUI/Btn_SignIn/Txt_CanGetSignIn"));
        Click("Canvas/MainUI/Btn_SignIn");
        double money = Data.Money;
        // The first day pays 100 and marks only the first day; a second claim on the same day is
        // refused with a message and the badge hides.
        Click("Canvas/SignInUI/Btn_Get");
        Assert.Equal(money + 100, Data.Money);
        Transform days = GameObject.Find("Canvas/SignInUI/Emp_Days").transform;
        Assert.True(days.GetChild(0).Find("Img_IsGet").gameObject.activeSelf);
        Assert.False(days.GetChild(1).Find("Img_IsGet").gameObject.activeSelf);

        Click("Canvas/SignInUI/Btn_Get");
        Assert.Equal(money + 100, Data.Money);
        Assert.Equal("Already signed in today", TextOf("Canvas/MsgBox/Txt_TipsValue"));
        Click("Canvas/SignInUI/Btn_Close");
        Assert.False(Active("Canvas/MainUI/Btn_SignIn/Txt_CanGetSignIn"));

        // 第二天领第二天的奖励
        LocalStorageMgr.Save_Int_AB(SignInUI_UICtrl.SignIn_Time, 20000101);
        Click("Canvas/MainUI/Btn_SignIn");
        Click("Canvas/SignInUI/Btn_Get");
        // The second day's claim adds 200, so the total is 300 over the starting money.
        Assert.Equal(money + 300, Data.Money);
    }

    [Fact]
    public void NoticeListLocksLaterFloorsCopiesTheIdAndClears()
    {
        // Starting for one second shows notice badge 1 and a list of two entries: the first
        // unread, the second locked and not clickable.
        StartGame(1); // before the first save
        Assert.Equal("1", TextOf("Canvas/MainUI/Btn_Notice/Img_CanGetNotice/Txt_Notice"));
        Click("Canvas/MainUI/Btn_Notice");
        Transform content = GameObject.Find("Canvas/NoticeUI/Content").transform;
        Assert.Equal(2, content.childCount);
        Assert.True(content.GetChild(0).Find("Img_Red").gameObject.activeSelf);
        Assert.True(content.GetChild(1).Find("Img_Lock").gameObject.activeSelf);
        Assert.False(content.GetChild(1).Find("button").GetComponent<Button>().interactable);

        content.GetChild(0).Find("button").GetComponent<Button>().onClick.Invoke();
        // The entry's click leaves NoticeUI inactive, so it is reached through Canvas's transform
        // because GameObject.Find would miss it.
        Assert.False(GameObject.Find("Canvas").transform.Find("NoticeUI").gameObject.activeSelf);
        Click("Canvas/MainUI/Btn_Notice");
        GUIUtility.systemCopyBuffer = "x";
        Click("Canvas/NoticeUI/Btn_Copy");
        // The clipboard is first set to "x" so the assert shows that Copy wrote Txt_CopyNum's
        // text, which is not empty; closing removes the panel and hides the badge.
        Assert.Equal(TextOf("Canvas/NoticeUI/Txt_CopyNum"), GUIUtility.systemCopyBuffer);
        Assert.NotEqual("", GUIUtility.systemCopyBuffer);
        Click("Canvas/NoticeUI/Btn_Close");
        Assert.Null(GameObject.Find("Canvas/NoticeUI"));
        Assert.False(Active("Canvas/MainUI/Btn_Notice/Img_CanGetNotice"));
    }
}
