/*
 * Covers the privacy policy pages, the update prompt shown after a failed load, and the rating
 * panel opened from settings. Opening the store is observed through the text a click writes to
 * Console.Out, which Printed captures. PolicyPage reports which policy pages are active, so a test
 * can check that exactly one is shown.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PolicyRatingTests : GameTest
{
    const string StoreUrl = "OpenURL: market://details?id=YOUR_APP_PACKAGE";

    /// <summary>
    /// Swaps Console.Out for a StringWriter while the action runs and restores the old writer in
    /// finally, so a throwing action cannot leave later output going into the buffer.
    /// </summary>
    static string Printed(Action action)
    {
        TextWriter old = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(old); }
        return output.ToString();
    }

    /// <summary>
    /// Concatenates the names of every active page, so two visible pages would read as
    /// Emp_oneEmp_two and fail the equality checks.
    /// </summary>
    static string PolicyPage()
    {
        string shown = "";
        foreach (string page in new[] { "Emp_one", "Emp_two", "Emp_three" })
            if (GameObject.Find("PrivacyPolicyUI").transform.Find(page).gameObject.activeSelf)
                shown += page;
        return shown;
    }

    [Fact]
    public void PolicyButtonsShowExactlyThePageAsked()
    {
        StartGame();
        Assert.Equal("Emp_one", PolicyPage());
        Click("PrivacyPolicyUI/Emp_one/Btn_ToTwo");
        Assert.Equal("Emp_two", PolicyPage());
        Click("PrivacyPolicyUI/Emp_two/Btn_ToOne1");
        Assert.Equal("Emp_one", PolicyPage());
        Click("PrivacyPolicyUI/Emp_one/Btn_ToThree");
        Assert.Equal("Emp_three", PolicyPage());
        Click("PrivacyPolicyUI/Emp_three/Btn_ToOne2");
        Assert.Equal("Emp_one", PolicyPage());
    }

    [Fact]
    public void UpdatePromptShowsLanguageTextsAfterAFailedLoadAndOpensTheUpdateLink()
    {
        // The whole data folder is copied under SaveDir, so the system data file can be cut short
        // without touching Application.dataPath. GAME_ASSETS_DIR is set to the copy before
        // StartGame.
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
        Assert.Equal("A new version is available", TextOf("VersionUI/Title"));
        Assert.Equal("Update", TextOf("VersionUI/Btn_Updates/Txt_Updates"));
        Assert.Equal("Skip", TextOf("VersionUI/Btn_SkipUpdates/Txt_SkipUpdates"));
        Assert.Contains(StoreUrl, Printed(() => Click("VersionUI/Btn_Updates")));
    }

    [Fact]
    public void RatingFromSettingsCountsOpensTheStoreAndLeavesTheQueue()
    {
        StartGame();
        int left = 0;
        // Counts UIEvent_SpecialLeaveQueue emissions. Each close of the rating panel, whether by
        // reward or by the close image, must add exactly one.
        EventMgr.Instance.AddListener("UIEvent_SpecialLeaveQueue", (n, d) => left++);
        Click("Canvas/MainUI/Btn_Setting");
        string printed = Printed(() => Click("Canvas/EvaluationUI/Btn_GetReward"));
        Assert.Contains(StoreUrl, printed);
        Assert.Equal("1", CountMgr.Instance.GetCount("RateToStar"));
        Assert.Null(GameObject.Find("Canvas/EvaluationUI"));
        Assert.Equal(1, left);

        // 再次打开：计数累加
        Click("Canvas/MainUI/Btn_Setting");
        Assert.Equal("2", CountMgr.Instance.GetCount("FormSttingID"));
        Click("Canvas/EvaluationUI/Img_Close");
        Assert.Null(GameObject.Find("Canvas/EvaluationUI"));
        Assert.Equal(2, left);
    }
}
