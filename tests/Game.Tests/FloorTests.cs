/*
 * Tests floors, build spots and reward panels through the main screen and the scene's spot
 * objects. Each spot's MapCreator holds its build level and star, and the tests check money and
 * revenue per second after each purchase. Unlock needs are changed by editing rows in ConfigMgr's
 * floor table before clicking.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FloorTests : GameTest
{
    /// <summary>
    /// Spot needs the path to exist, since it calls GetComponent on the result of GameObject.Find.
    /// </summary>
    static MapCreator Spot(string path) => GameObject.Find(path).GetComponent<MapCreator>();

    [Fact]
    public void FloorButtonShowsTheFloorAndUnlockTakesTheGoldOnce()
    {
        StartGame();
        Data.isCanAddGold = 1;
        // Unlocking floor 2 costs 1000, so with less gold the tip shows and the second map's
        // CurrFloor stays 0.
        Click("Canvas/MainUI/Btn_FloorProgress");
        Assert.Equal("Floor 1", TextOf("Canvas/ChangeSceneUI/Txt_Floor"));
        Assert.Equal("1/2", TextOf("Canvas/ChangeSceneUI/Txt_BuildProgress"));
        Assert.Equal("1000", TextOf("Canvas/ChangeSceneUI/Btn_Lock/Txt_Gold"));

        Click("Canvas/ChangeSceneUI/Btn_Lock");
        Assert.Equal("Not enough gold", TextOf("Canvas/MsgBox/Txt_TipsValue"));
        Assert.Equal(0, Data.map[1].CurrFloor);

        // 1500 gold pays 1000, leaving 500; CurrFloor becomes 2, the lock button is removed and
        // the notice badge shows 2.
        Data.Money = 1500;
        Click("Canvas/ChangeSceneUI/Btn_Lock");
        Assert.Equal(500, Data.Money);
        Assert.Equal(2, Data.map[1].CurrFloor);
        Assert.Null(GameObject.Find("Canvas/ChangeSceneUI/Btn_Lock"));
        Assert.Equal("2", TextOf("Canvas/MainUI/Btn_Notice/Img_CanGetNotice/Txt_Notice"));
    }

    [Fact]
    public void UnlockWaitsForEveryNeedOfTheFloorRow()
    {
        StartGame();
        Data.isCanAddGold = 1;
        floor row = ConfigMgr.Instance._floor[1];
        // With 10 students and 1 drone required, unlocking waits for both counts on the first map
        // even with enough gold; only the third click pays 1000.
        row.requireStudent = 10;
        row.requireDrones = 1;
        Data.Money = 5000;
        Click("Canvas/MainUI/Btn_FloorProgress");
        Click("Canvas/ChangeSceneUI/Btn_Lock");
        Assert.Equal("Not all needs are met", TextOf("Canvas/MsgBox/Txt_TipsValue"));
        Data.map[0].studentCount = 10;
        Click("Canvas/ChangeSceneUI/Btn_Lock");
        Assert.Equal(0, Data.map[1].CurrFloor);
        Data.map[0].droneCount = 1;
        Click("Canvas/ChangeSceneUI/Btn_Lock");
        Assert.Equal(2, Data.map[1].CurrFloor);
        Assert.Equal(4000, Data.Money);
    }

    [Fact]
    public void TappedSpotBuildsAndLevelsAndItsClassroomStarsUp()
    {
        StartGame();
        Data.isCanAddGold = 1;
        MapCreator board = Spot("Floor1/Classroom2/Item2");
        // Another spot is pressed first so the test shows the panel follows the latest press.
        Press("Floor1/Classroom1/Item1");
        Press("Floor1/Classroom2/Item2");
        Assert.Equal("Blackboard Lv0", TextOf("Canvas/Item_SelectItem/Txt_SelectName"));
        Assert.Equal("100", TextOf("Canvas/Item_SelectItem/Txt_SelectGold"));
        Data.Money = 99;
        // 99 is one below the cost of 100, so neither level nor money changes.
        Click("Canvas/Item_SelectItem/Btn_SelectItem");
        Assert.Equal(0, board.GetLevel());
        Assert.Equal(99, Data.Money);

        // build: buildPay 100; level 1 -> 2: updateGold 200 x 1
        Data.Money = 500;
        Click("Canvas/Item_SelectItem/Btn_SelectItem");
        // Building brings revenue to 4/s, and the next level brings it to 7/s.
        Assert.Equal(400, Data.Money);
        Assert.Equal(4, Data.CurrSecRevenue);
        Click("Canvas/Item_SelectItem/Btn_SelectItem");
        Assert.Equal(200, Data.Money);
        Assert.Equal(2, board.GetLevel());
        Assert.Equal(7, Data.CurrSecRevenue);

        // a star every 3 levels: the next star costs 200 x 2
        Click("Canvas/MainUI/Btn_LevelUp");
        // The next star is shown at 400, and with only 200 gold the ten-times button does nothing.
        Assert.Equal("400", TextOf("Canvas/UpStarUI/Txt_GoldValue"));
        Click("Canvas/UpStarUI/Btn_TenGetReward");
        Assert.Equal(0, board.GetCurrStar());
        Data.Money = 1000;
        // At 1000 gold the star costs 400, leaving 600; the star is stored on classroom 2 of map
        // 0, revenue becomes 10/s, the spot shows level 3 and the next cost is 600.
        Click("Canvas/UpStarUI/Btn_TenGetReward");
        Assert.Equal(600, Data.Money);
        Assert.Equal(1, board.GetCurrStar());
        Assert.Equal(1, Data.map[0].roomList[2].CurrClassroomStar);
        Assert.Equal(10, Data.CurrSecRevenue);
        Assert.Null(GameObject.Find("Canvas/UpStarUI"));
        Assert.Equal("Blackboard Lv3", TextOf("Canvas/Item_SelectItem/Txt_SelectName"));
        Assert.Equal("600", TextOf("Canvas/Item_SelectItem/Txt_SelectGold"));
        EngineLoop.Run(1.5f);
        // After 1.5 seconds the classroom's floating value shows +9.
        Assert.Equal("+9", GameObject.Find("Floor1/Classroom2/Emp_ValuePos").GetComponentInChildren<Text>().text);
    }

    [Fact]
    public void UpdateBuildLvReinitsOnlyTypeTwoSpotsUpToTheClassroom()
    {
        StartGame();
        Data.isCanAddGold = 1;
        MapCreator desk = Spot("Floor1/Classroom1/Item1"), board = Spot("Floor1/Classroom2/Item2"), bench = Spot("Floor2/Classroom1/Item3");
        desk.name = "First_floor_BaseClassroom";
        Data.map[0].roomList[1].buildItemList["1"].level = 5;
        Data.map[0].roomList[2].buildItemList["2"] = new DItem { itemType = 1, itemID = 2, level = 4 };
        Data.map[1].roomList[1].buildItemList["3"] = new DItem { itemType = 1, itemID = 3, level = 2 };

        ConfigMgr.Instance.StartCoroutine(ConfigMgr.Instance.UpdateBuildLv(1, 2));
        EngineLoop.Run(1);
        // After UpdateBuildLv(1, 2) the renamed desk shows 1 although its saved level is 5, the
        // board takes its saved 4 and the floor-two bench stays 0; the floor panel is open.
        Assert.Equal(new[] { 1, 4, 0 }, new[] { desk.GetLevel(), board.GetLevel(), bench.GetLevel() });
        Assert.NotNull(GameObject.Find("Canvas/ChangeSceneUI"));

        bench.CurrMapType = MapType.One;
        Data.map[0].roomList[2].buildItemList["2"].level = 6;
        // With the bench set to MapType.One and the board saved at 6, UpdateBuildLv(2, 1) changes
        // none of the three levels.
        ConfigMgr.Instance.StartCoroutine(ConfigMgr.Instance.UpdateBuildLv(2, 1));
        EngineLoop.Run(1);
        Assert.Equal(new[] { 1, 4, 0 }, new[] { desk.GetLevel(), board.GetLevel(), bench.GetLevel() });
    }

    [Fact]
    public void RewardPanelsPayOnce()
    {
        StartGame();
        Data.isCanAddGold = 1;
        double gold = Data.Money;
        // the classroom star event (5) from its item
        ConfigMgr.Instance._gameEvent.ForEach(e => e.eventWeight = e.id == "5" ? 1 : 0);
        GameObject.Find("Canvas/MainUI").SendMessage("TestShowFloorEvent");
        Click("Canvas/MainUI/Item_InsertEvent(Clone)/Btn_EventIco");
        Click("Canvas/ClassroomUpStarUI/Btn_GetRewardTen");
        EngineLoop.Run(3);
        Assert.Equal(gold + 400 * 2, Data.Money);
        Assert.Null(GameObject.Find("Canvas/ClassroomUpStarUI"));

        Data.MoneyAccumulate = 1000;
        Click("Canvas/MainUI/Btn_FloorProgress");
        // Lock2 opens the operation panel; at 1000/1000 getReward pays 100 once, the second click
        // pays nothing, and the target moves to 10000.
        Click("Canvas/ChangeSceneUI/Btn_Lock2");
        Assert.Equal("1000/1000", TextOf("Canvas/OperationStateUI/txt_operationRevenue"));
        Click("Canvas/OperationStateUI/getReward");
        Click("Canvas/OperationStateUI/getReward");
        Assert.Equal(gold + 800 + 100, Data.Money);
        Assert.Equal("1000/10000", TextOf("Canvas/OperationStateUI/txt_operationRevenue"));
    }
}
