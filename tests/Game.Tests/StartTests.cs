using System;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void NewGameReachesTheMainScreenWithItsGold()
    {
        StartGame();
        // 500 to start, then 4 seconds of income at 1/s
        Assert.Equal("504", TextOf("Canvas/MainUI/Txt_Gold"));
        Assert.Equal("1/s", TextOf("Canvas/MainUI/Txt_SecRevenue"));
        Assert.Null(GameObject.Find("Canvas/LoadingUI"));
    }

    [Fact]
    public void ShortNewGameTextStopsTheLoadWithTheFailMessage()
    {
        string assets = Path.Combine(SaveDir, "Assets");
        foreach (string file in Directory.GetFiles(Application.dataPath, "*", SearchOption.AllDirectories))
        {
            string copy = Path.Combine(assets, Path.GetRelativePath(Application.dataPath, file));
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            File.Copy(file, copy);
        }
        File.WriteAllText(Path.Combine(assets, "StreamingAssets/SystemData.txt"), "too short");
        Environment.SetEnvironmentVariable("GAME_ASSETS_DIR", assets);

        StartGame();
        Assert.Equal("Initialization failed, please restart the game", TextOf("Canvas/MsgBox/Txt_TipsValue"));
        Assert.Null(GameObject.Find("Canvas/MainUI"));
    }
}
