using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 窗体类
/// </summary>
public partial class ChangeSceneUI_UICtrl : UI_ctrl
{
    #region ---------- 组建 ----------
    private Animator animator;
    /// <summary>
    /// 建造 模式进度
    /// </summary>
    Image Img_Base;
    /// <summary>
    /// 建造 模式进度
    /// </summary>
    Image Img_Base2;
    /// <summary>
    /// 建造 模式进度 左图标
    /// </summary>
    Image Img_Lock;
    /// <summary>
    /// 建造 模式进度 右图标
    /// </summary>
    Text Txt_Tips;

    //建造预览用
    TextMesh _3dtext_1;
    MeshFilter L_stairs;

    /// <summary>
    /// 人气值
    /// </summary>
    Text Txt_value;
    /// <summary>
    /// 金币
    /// </summary>
    Text Txt_Gold;
    /// <summary>
    /// 楼层 标题
    /// </summary>
    Text Txt_Floor;
    /// <summary>
    /// 标题
    /// </summary>
    Text Txt_Title;
    /// <summary>
    /// 内容(分校解锁)
    /// </summary>
    Text Txt_IntoFloor;
    /// <summary>
    /// 等级 限制
    /// </summary>
    Text Txt_RoleLv;
    /// <summary>
    /// 进度 显示
    /// </summary>
    Text Txt_BuildProgress;
    /// <summary>
    /// 当前教室建造 进度
    /// </summary>
    Text Txt_CurrProgress;
    /// <summary>
    /// 解锁等级
    /// </summary>
    Text Txt_LockValue;
    /// <summary>
    /// 等级 进度
    /// </summary>
    Text Txt_LvProgress;
    /// <summary>
    /// 学生 数量 进度
    /// </summary>
    Text Txt_StudentCount;
    /// <summary>
    /// 星级 显示
    /// </summary>
    Text Txt_StarTxt;
    /// <summary>
    /// 星级 数值
    /// </summary>
    Text Txt_StarNum;


    Image[] floors;


    /// <summary>
    /// 金币节点
    /// </summary>
    GameObject Emp_Gold;
    GameObject Btn_Lock;



    ScrollRect ScrollView;
    Transform Content;
    GameObject heiren;

    Button Btn_Close;

    Button Btn_Lock2;
    #endregion
    #region ---------- 变量 ----------
    /// <summary>
    /// 当前楼层
    /// </summary>
    private int CurrFloor = 0;
    /// <summary>
    /// 目标楼层
    /// </summary>
    private int TargetFloor = 0;
    /// <summary>
    /// 目标位置
    /// </summary>
    private float TargetPos = 0;
    /// <summary>
    /// position 间隔
    /// </summary>
    private float PosInterval = 0;

    private floor NextFloorData;

    private Lister lister;

    private bool startMove = false;

    private bool CanTouch = true;
    /// <summary>
    /// 楼层建设程度 需要加上上一层的楼梯值
    /// </summary>
    private int BuildProgress = 0;
    /// <summary>
    /// Button state values: -1 no next floor, 0 next floor already open, 1 next floor still
    /// locked (the unlock button shows).
    /// </summary>
    private int BtnState = 0;       //按钮状态 -1 锁定 0 升级 1 解锁

    private bool isGo = false;
    private float CurrTime = 0;

    private int PreFloor;

    private float tempPos;
    #endregion
    /// <summary>
    /// 用于协程
    /// </summary>
    /// <returns></returns>
    IEnumerator SetPos()
    {
        ScrollView.enabled = false;
        float LeaveInterval = 1;
        // Ends once scrolling is enabled again, which also lets other code cut the wait short.
        while (ScrollView.enabled == false)
        {
            // The countdown only runs while no move is under way; once startMove is set it stops.
            if (startMove == false)
            {
                LeaveInterval -= Time.unscaledDeltaTime;
                if (LeaveInterval <= 0)
                {
                    ScrollView.enabled = true;
                    TargetPos = CurrFloor * PosInterval;
                    startMove = true;
                }
            }

            // Waits one frame each pass, so the timing follows real frame time.
            yield return null;
        }
    }
    #region ---------- UI事件 ---------- 


    /// <summary>
    /// Any update event redraws the current floor and ignores the event data.
    /// </summary>
    public void CheckUpdate(string name, object data)
    {
        UpdataUI(CurrFloor);
    }
    #endregion

    #region   ---------- 触摸事件 ----------

    private Vector2 DownPos = Vector2.zero;

    /// <summary>
    /// Stores where the press began, for comparing with the release position.
    /// </summary>
    private void OnPointerDown(PointerEventData eventData)
    {
        DownPos = eventData.position;
    }


    /// <summary>
    /// Waits one scaled second, so a paused time scale delays the close. The animator is switched
    /// off before closing.
    /// </summary>
    IEnumerator Del()
    {
        yield return new WaitForSeconds(1);

        if (animator != null)
        {
            animator.enabled = false;
        }
        //恢复
        Close();


    }
    /// <summary>
    /// Closes straight away, without the one second delay used by Del.
    /// </summary>
    private void OnClickClose()
    {
        Close();
    }
    #endregion

    private void Close()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }

    public override void OnInit()
    {
        base.OnInit();
        CurrFloor = ConfigMgr.Instance._gdata.CurMapLayer;
        lister = ScrollView.GetComponent<Lister>();
        lister.onDown = OnPointerDown;
        StartCoroutine(SetPos());
        UpdataUI(CurrFloor);
        UnitySingleton<EventMgr>.Instance.AddListener("UIEvent_AddGoldOver", CheckUpdate);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        UnitySingleton<EventMgr>.Instance.RemoveListener("UIEvent_AddGoldOver", CheckUpdate);
    }

    /// <summary>
    /// 刷新楼层显示：本层(floor 是 map 的下标)的名字、建造进度和星级，下一层 floor 表里的解锁金币/等级/学生
    /// </summary>
    private void UpdataUI(int floor)
    {
        GData gdata = ConfigMgr.Instance._gdata;
        DMap map = gdata.map[floor];
        BuildProgress = map.GetBuildCount();
        Txt_Floor.text = string.Format(ConfigMgr.Instance.GetLanguage(100702), floor + 1);
        Txt_BuildProgress.text = BuildProgress + "/" + ConfigMgr.Instance._floor[floor].GetBuildMax();
        Txt_StarNum.text = map.GetStarCount().ToString();
        TargetFloor = floor + 1;
        // 没有下一层
        if (TargetFloor >= ConfigMgr.Instance._floor.Count)
        {
            BtnState = -1;
            Btn_Lock.SetActive(false);
            return;
        }
        NextFloorData = ConfigMgr.Instance._floor[TargetFloor];
        BtnState = gdata.map[TargetFloor].CurrFloor > 0 ? 0 : 1;
        Btn_Lock.SetActive(BtnState == 1);
        Txt_Gold.text = NextFloorData.unlockGold.ToString("0");
        Txt_RoleLv.text = gdata.CurrPlayerLevel + "/" + NextFloorData.unlockLevel;
        Txt_StudentCount.text = map.GetStudentCount() + "/" + NextFloorData.requireStudent;
    }

    /// <summary>
    /// 解锁下一层：floor 表这一行的金币、等级、学生、无人机、星级、收益都够才解锁，金币只扣一次；
    /// 然后刷新建造点并重新显示楼层界面
    /// </summary>
    private void OnClickLock()
    {
        GData gdata = ConfigMgr.Instance._gdata;
        DMap map = gdata.map[CurrFloor];
        if (gdata.Money < NextFloorData.unlockGold)
        {
            UnitySingleton<UI_manager>.Instance.ShowUIView<MainUI_UICtrl>().GoldNoEnough();
            return;
        }
        if (gdata.CurrPlayerLevel < NextFloorData.unlockLevel || map.GetStudentCount() < NextFloorData.requireStudent || map.droneCount < NextFloorData.requireDrones
            || map.GetStarCount() < NextFloorData.starPer || gdata.CurrSecRevenue < NextFloorData.requirePro)
        {
            ShowMsgBoxTran.Show("100703");
            return;
        }
        gdata.Money -= NextFloorData.unlockGold;
        gdata.map[TargetFloor].CurrFloor = NextFloorData.floorID;
        gdata.MaxMapLayer = TargetFloor;
        ConfigMgr.Instance.RefreshMoneyAdd();
        UpdataUI(CurrFloor);
        EventMgr.Instance.Emit("UIEvent_CheckShowCanGet", null);
        AiMgr.Instance.RecuitStudent();
        ConfigMgr.Instance.StartCoroutine(ConfigMgr.Instance.UpdateBuildLv(NextFloorData.floorID, gdata.map[TargetFloor].roomList.Count));
    }

    /// <summary>
    /// 本层的经营状况
    /// </summary>
    private void OnClickOperation()
    {
        UnitySingleton<UI_manager>.Instance.ShowUIView<OperationStateUI_UICtrl>();
    }
}
