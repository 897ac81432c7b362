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
}
