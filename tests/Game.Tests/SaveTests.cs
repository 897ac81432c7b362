/*
 * Checks that the save file under SaveDir carries money and floor state across a quit and restart,
 * and tests the offline gold panel that a restart offers. Restart quits and resets the loop. When
 * given an edit, it decrypts the save with AESCrypt, deserializes it into GData with Json.NET,
 * applies the edit and writes it back encrypted before starting again. SecondsAgo returns a
 * saveTime in ticks measured back from DateMgr's service time, so an edit can fake time spent
 * away.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SaveTests : GameTest
{
    string SavePath => Path.Combine(SaveDir, "gdata.txt");

    /// <summary>
    /// Quits, optionally edits the save file, and starts the game again.
    /// </summary>
    void Restart(Action<GData> edit = null)
    {
        EngineLoop.Quit();
        EngineLoop.Reset();
        if (edit != null)
        {
            // Decrypting before parsing, and encrypting after serializing, keep the file in the
            // same form the game saved it in.
            GData g = JsonConvert.DeserializeObject<GData>(AESCrypt.Decrypt(File.ReadAllText(SavePath)));
            edit(g);
            File.WriteAllText(SavePath, AESCrypt.Encrypt(JsonConvert.SerializeObject(g)));
        }
        StartGame();
    }

    static long SecondsAgo(int s) => DateMgr.GetInstance().GetServiceTime("yyyy-MM-dd HH:mm:ss").AddSeconds(-s).Ticks;

    [Fact]
    public void TheSaveTimerAndQuitKeepMoneyAndFloorsForTheNextStart()
    {
        StartGame();
        Assert.True(File.Exists(SavePath));
        Assert.NotEqual("", PlayerPrefs.GetString("roleid"));
        GData g = ConfigMgr.Instance._gdata;
        g.Money = 1234;
        g.isCanAddGold = 1;
        g.map[1].CurrFloor = 1;

        Restart();
        Assert.True(ConfigMgr.Instance.isOld);
        Assert.Equal(1234, ConfigMgr.Instance._gdata.Money);
        Assert.Equal(1, ConfigMgr.Instance._gdata.map[1].CurrFloor);
        Assert.Equal(1, ConfigMgr.Instance._gdata.map[0].roomList[1].buildItemList["1"].level);
        Assert.NotNull(GameObject.Find("Canvas/MainUI"));
    }

    [Fact]
    public void OfflinePanelShowsTheGoldAndItsGetButtonAddsItOnce()
    {
        StartGame();
        // With 100 seconds away at 1 per second, the offline gold is about 100; the range allows
        // for the time the restart itself takes.
        Restart(g => { g.saveTime = SecondsAgo(100); g.isCanAddGold = 1; });
        double off = Assetsmgr.Instance.OffGold;
        Assert.InRange(off, 100, 102);
        Assert.Equal(off.ToString("0"), TextOf("Canvas/OfflineRawardUI/Txt_Gold"));
        double money = ConfigMgr.Instance._gdata.Money;

        Button get = GameObject.Find("Canvas/OfflineRawardUI/Btn_GetReward").GetComponent<Button>();
        get.onClick.Invoke();
        EngineLoop.Step();
        Assert.Equal(money + off, ConfigMgr.Instance._gdata.Money);
        Assert.Null(GameObject.Find("Canvas/OfflineRawardUI"));

        // Gone for good: the next start with no time away offers nothing.
        Restart(g => g.saveTime = SecondsAgo(0));
        Assert.Null(GameObject.Find("Canvas/OfflineRawardUI"));
    }

    [Fact]
    public void TheVideoButtonAddsTheGoldAfterTheVideo()
    {
        StartGame();
        Restart(g => { g.saveTime = SecondsAgo(100); g.isCanAddGold = 1; });
        double off = Assetsmgr.Instance.OffGold;
        double money = ConfigMgr.Instance._gdata.Money;

        // The video path does not pay at once; the gold arrives only after the three seconds the
        // video takes.
        Click("Canvas/OfflineRawardUI/Btn_TenGetReward");
        Assert.Equal(money, ConfigMgr.Instance._gdata.Money);
        EngineLoop.Run(3);
        Assert.Equal(money + off, ConfigMgr.Instance._gdata.Money);
        Assert.Null(GameObject.Find("Canvas/OfflineRawardUI"));
    }

    [Fact]
    public void OfflineGoldIsCappedAt7200Seconds()
    {
        StartGame();
        Restart(g => g.saveTime = SecondsAgo(3 * 3600));
        // Three hours away count as only 7200 seconds at the current per-second revenue.
        Assert.Equal(7200 * ConfigMgr.Instance._gdata.CurrSecRevenue, Assetsmgr.Instance.OffGold);
    }

    [Fact]
    public void ShortSaveTextStopsTheLoadWithTheFailMessage()
    {
        StartGame();
        EngineLoop.Quit();
        EngineLoop.Reset();
        // The save is overwritten while the game is stopped, so the next StartGame reads the short
        // text.
        File.WriteAllText(SavePath, "too short");

        StartGame();
        Assert.Equal("Initialization failed, please restart the game", TextOf("Canvas/MsgBox/Txt_TipsValue"));
        Assert.Null(GameObject.Find("Canvas/MainUI"));
    }
}
