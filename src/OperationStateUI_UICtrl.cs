/*
 * Floor operation report. OnInit compares the current floor's revenue, students and drones with
 * the next floor row's requirements, buildings with the current row's maximum, and stars with the
 * next row's starPer, each shown as value/target plus a capped slider. It also shows accumulated
 * income against the current incomeRewards tier. GetReward pays that tier's reward when the income
 * is enough, advances the tier index in GData, and rebuilds the display through OnInit.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class OperationStateUI_UICtrl : UI_ctrl
{
    private string operationStateStr;

    private double revenueThisFloor;
    private double revenueRequiredThisFloor;
    private int studentsThisFloor;
    private int studentsRequiredThisFloor;
    private int buildingsThisFloor;
    private int buildingsMaxThisFloor;
    private int droneThisFloor;
    private int droneThisFloorMax;
    private int buildingStarThisFloor;
    private int buildingStarMaxThisFloor;
    private double operationReward;
    private double operationRevenu;
    private double operationRevenueRequire;
    private int operationRevenueRequireIndex;
    private double starPer;
    
    public bool started = false;

    private DMap curFloorData;

    /// <summary>
    /// Default go-to callback; it only logs.
    /// </summary>
    private UnityEngine.Events.UnityAction gotoButtonCallBack = () =>
    {
        // Default callback that only writes a log entry.
        Debug.Log("初始函数");
    };

    private Button goTo;
    private Button getReward;
    private Button close;

    private Text txt_operationState;

    //revenu
    private Text txt_revenueThisFloor;
    private Slider slider_revenueThisFloor;

    //student num
    private Text txt_studentsThisFloor;
    private Slider slider_studentsThisFloor;

    //building num
    private Text txt_buildingsThisFloor;
    private Slider slider_buildingsThisFloor;

    //drone num
    private Text txt_droneThisFloor;
    private Slider slider_droneThisFloor;

    //building star
    private Text txt_buildingStarThisFloor;
    private Slider slider_buildingStarThisFloor;

    //operation revenu
    private Text txt_operationRevenue;
    private Slider slider_operationRevenue;

    //operation reward
    private Text txt_operationReward;

    private Sprite goodRevenueSprite;
    private Sprite badRevenueSprite;

    private Image revunueLogo;

    private Text txt_revenueSituation;
    private Text txt_revenueTip;
    private Text txt_revenueTip_value;
    private Text txt_goto;
    private Text txt_revunueNow;
    private Text txt_studentCount;
    private Text txt_buildingsCount;
    private Text txt_retxt_dronesCountvenueTip;
    private Text txt_dronesCount;
    private Text txt_buildingsStar;
    private Text txt_revenueReward;
    private Text txt_revenueAccumulate;
    private Text txt_receiveReward;

    private string txt_revenueTip_drone;
    private string txt_revenueTip_buildings;
    private string txt_revenueTip_stars;
    private string txt_revenueTip_students;
    private string txt_revenueTip_good;

    private Transform deskDestination;

    private List<MapCreator> mapCreators;

    private GameObject Img_GetRed;
    private GameObject Img_GoRed;

    public override void Awake()
    {
        base.Awake();
        // Sets the inherited isOpenBanner flag to true before the base setup runs for this view.
        isOpenBanner = true;
    }

    void ShowGetEff()
    {
        UnitySingleton<SoundMgr>.Instance.play_one_shot("Sounds/GoldDown.mp3", false);
        // Plays a sound and shows the effects_3 effect for 2.5 s, used after a reward is paid.
        UnitySingleton<EffectMgr>.Instance.ShowEffToUI("effects_3", Vector3.zero, 2.5f);
    }




    private floor NextFloorData;

    private void Close()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }

    /// <summary>
    /// 当前楼层的收益、学生、建筑、无人机、星级对比下一层 floor 表的要求；运营奖励看 incomeRewards
    /// </summary>
    public override void OnInit()
    {
        base.OnInit();
        GData gdata = ConfigMgr.Instance._gdata;
        curFloorData = gdata.getCurMap();
        // The index is clamped to the last floor row, so on the top floor the current row is used
        // as "next"; with 4 rows and layer 3, min(4, 3) gives 3.
        NextFloorData = ConfigMgr.Instance._floor[System.Math.Min(gdata.CurMapLayer + 1, ConfigMgr.Instance._floor.Count - 1)];
        revenueThisFloor = gdata.CurrSecRevenue;
        revenueRequiredThisFloor = NextFloorData.requirePro;
        studentsThisFloor = curFloorData.GetStudentCount();
        studentsRequiredThisFloor = NextFloorData.requireStudent;
        buildingsThisFloor = curFloorData.GetBuildCount();
        // Unlike the other targets, the building maximum comes from the current floor's row.
        buildingsMaxThisFloor = ConfigMgr.Instance._floor[gdata.CurMapLayer].GetBuildMax();
        droneThisFloor = curFloorData.droneCount;
        droneThisFloorMax = NextFloorData.requireDrones;
        buildingStarThisFloor = curFloorData.GetStarCount();
        buildingStarMaxThisFloor = NextFloorData.starPer;
        // The tier index is clamped to the last incomeRewards row; with 3 rows and a stored index
        // of 3, the display uses row 2.
        operationRevenueRequireIndex = System.Math.Min(gdata.operationRevenueRequireIndex, ConfigMgr.Instance._incomeRewards.Count - 1);
        // MoneyAccumulate is the lifetime income total that UpdateRevenue in the main HUD adds to
        // every second.
        operationRevenu = gdata.MoneyAccumulate;
        operationRevenueRequire = ConfigMgr.Instance._incomeRewards[operationRevenueRequireIndex].incomeNeeds;
        operationReward = ConfigMgr.Instance._incomeRewards[operationRevenueRequireIndex].incomeReward;
        ShowValue(txt_revenueThisFloor, slider_revenueThisFloor, revenueThisFloor, revenueRequiredThisFloor);
        ShowValue(txt_studentsThisFloor, slider_studentsThisFloor, studentsThisFloor, studentsRequiredThisFloor);
        ShowValue(txt_buildingsThisFloor, slider_buildingsThisFloor, buildingsThisFloor, buildingsMaxThisFloor);
        ShowValue(txt_droneThisFloor, slider_droneThisFloor, droneThisFloor, droneThisFloorMax);
        ShowValue(txt_buildingStarThisFloor, slider_buildingStarThisFloor, buildingStarThisFloor, buildingStarMaxThisFloor);
        ShowValue(txt_operationRevenue, slider_operationRevenue, operationRevenu, operationRevenueRequire);
        txt_operationReward.text = operationReward.ToString("0");
    }

    private void ShowValue(Text txt, Slider slider, double value, double max)
    {
        txt.text = value.ToString("0.##") + "/" + max.ToString("0.##");
        // The ratio is capped at 1, and a target of 0 or less shows full; 150 of 200 gives 0.75.
        slider.value = max <= 0 ? 1 : (float)System.Math.Min(value / max, 1);
    }

    /// <summary>
    /// 本次累积收入够了就领运营奖励，进到下一档要求
    /// </summary>
    private void GetReward()
    {
        // Pays the shown tier's reward, moves GData to the next tier, plays the effect and re-runs
        // OnInit to redraw against the new tier.
        GData gdata = ConfigMgr.Instance._gdata;
        // 最后一档领过之后 operationRevenueRequireIndex 停在最后一档，不再领
        if (operationRevenu < operationRevenueRequire || gdata.operationRevenueRequireIndex > operationRevenueRequireIndex)
            return;
        gdata.Money += operationReward;
        gdata.operationRevenueRequireIndex++;
        ShowGetEff();
        OnInit();
    }
}
