/*
 * Drives the main game HUD. OnInit caches the shared GData and current map from ConfigMgr, builds
 * the quest widgets and registers EventMgr listeners, so it must run before any per-frame work.
 * Each frame, Update redraws money and per-second revenue, pays revenue once per second, releases
 * queued tips and gold pop-ups, and runs the special/floor event timers. FixedUpdate advances the
 * hold-to-charge erase button while a boss is present, and LateUpdate advances the active research
 * project by one day per 60 s. Other views reach this one mostly through EventMgr events.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public partial class MainUI_UICtrl : UI_ctrl
{
    private UI_manager uI_Manager;

    #region 

    /// <summary>
    /// 正常模式的相关数据
    /// </summary>
    
    //ui进度条
    private Image Img_progress;
    private Image Img_AlphaIco;
    private Image Img_CancelBG;
    private Image Img_ConfirmBG;
    private Image Img_CancelIco;
    private Image Img_ConfirmIco;
    //摇杆底图
    private Image Img_RockerBase;
    //摇杆
    private Image Img_Rocker;
    //ui进度值
    private Text Txt_Gold;
    //ui进度值
    private Text Txt_ManCount;
    //ui金币/进度值
    private Text Txt_progressValue;
    //ui建造等级
    private Text Txt_BuildLevel;
    //ui右边等级
    private Text Txt_NameAndLv2;

    //ui每秒收益
    private Text Txt_SecRevenue;

    //ui左边等级
    private Text Txt_NameAndLvBase;
    //ui上层当前二级
    private Text Txt_Up;

    //ui下层当前二级
    private Text Txt_Leave;
    
    //ui事件提示
    private Text Txt_EventTips;

    //ui商店
    private Text Txt_Shop;

    //ui升级楼层进度
    private Text Txt_FloorProgress;


    //ui震动
    private Text Txt_Shock;

    //ui音效
    private Text Txt_Audio;

    //ui透明度
    private Text Txt_Alpha;

    //ui恢复默认
    private Text Txt_ResetView;

    //ui右上设置
    private Text Txt_Setting;

    //ui版本号
    private Text Txt_Version;

    //ui右展示数
    private Text Txt_SecRevenueTemp;

    //ui假展示数
    private Text Txt_SecRevenueFalseTemp;

    // 增益时长
    private Text Txt_RevenueTip;

    //ui升级楼层数值
    private Text Txt_FloorProgressValue;

    //ui 1==转盘
    private Text Txt_Turntable;

    //ui 1==红点
    private Text Txt_CanGetTurntable;

    //ui 1==红点
    private Text Txt_CanGetSignIn;
    //ui 1==红点
    private Text Txt_SignIn;

    //ui恢复默认数值
    private Text Txt_ResetViewValue;

    //ui物流按钮红点转盘
    private Button Btn_Delivery;

    //ui物流时间
    private Text Txt_Delivery;

    //ui物流数值
    private Text Txt_DeliveryValue;

    //ui屏幕不动时的收益
    private Text Txt_Revenue;

    //ui单个校区箭头
    private Transform Arrow;

    //ui右上+商店红点
    private Transform RightTop;
    

    //ui点击建造建造主角菜单
    //select two的UI list根节点
    private Transform Emp_TaskList;
    //select two的UI list根节点
    private Transform Emp_SelectTwoLst;
    //
    private Animator Emp_SelectTwoLstAnim;
    
    //ui关卡美化特效
    private Transform Img_LevelBG;
    
    //UI 添加金币
    private Transform Emp_AddGetGold;

    //UI 星星动画
    private Transform Emp_StarEff;

    //UI buff列表
    private Transform Emp_BuffLst;

    //ui二级确定取消
    private GameObject Emp_OKAndCancel;
    //ui新手引导指引摇杆
    private GameObject Img_teachingRocker;
    //ui右上 == 商店红点
    private GameObject Img_ShopRed;
    //ui右上 == 设置☑
    private GameObject Img_CanGetNotice;
    //ui右上 == 成就**
    private GameObject Img_Star;
    //ui在点击建造发工作子物体模板
    private GameObject Emp_SelectTwoLstItem;
    //ui 领取按钮红点地方
    private GameObject Img_CanGetRevenue;
    //科研时间
    private Button Emp_ResearchTime;
    //科研红
    private GameObject Img_ResearchIcon2;
    //科研进度
    private Slider Slider_Research;
    //科研倍数
    private Text Txt_ResearchSpeed;
    //科研时间
    private Text Txt_ResearchTime;
    //TUI - 进度平分数显
    private Text Txt_StarProgressValue;
    //添加一个物体用来设置标准值
    private RectTransform Emp_SelectTwoLstItemBase;
    //子元素对齐
    private VerticalLayoutGroup Emp_Group;
    //UI点击建造确定
    private Button Btn_Confirm;
    //UI点击建造确定解锁
    private Lister Lister_Confirm;
    //ui点击建造取消
    private Button Btn_Cancel;

    //UI点击建造升级
    private Button Btn_LevelUp;
    //UI右下设置跳商店
    private Button Btn_Setting;

    

    //UI右下图标设置跳图片
    private Button Img_Setting;

    //UI隐藏/弹出剩余楼层进度显示
    private Button Btn_Attack;


    #endregion

    #region 

    /// <summary>
    /// 优化模式的界面切换、设置UI按下
    /// </summary>
    //ui切换菜单1/2下的升级
    private Button Btn_FloorProgress;

    //ui取消按钮
    private Button Btn_CancelSetting;


    //ui切换菜单1下的点转盘
    private Button Btn_Turntable;

    // 签到按钮
    private Button Btn_SignIn;

    //ui切换菜单2下的复制钮
    private Button Btn_Copy;

    //ui切换菜单2上层下层选择
    private Button Img_SecRevenueBase;
    

    //设置按钮==成就
    private Button Btn_Achievement;
    //设置按钮==退出
    private Button Btn_Quit;

    //设置按钮==成就数量
    private Text Txt_Achievement;
    //设置按钮==成就小红
    private GameObject Img_CanGetAchievement;
    #endregion

    //按钮==领取
    private Button Btn_Revenue;

    //设置按钮==通知
    private Button Btn_Notice;
    //设置按钮==通知红点
    private Text Txt_Notice;
    //复制ID
    private Text Txt_CopyNum;
    //ui设置按钮 离开
    private Button Btn_SettingClose;

    //ui恢复箭头按钮活动
    private GameObject Btn_ResetView;

    //UI事件标题
    private RectTransform Img_EventTitleBase;
    //UI事件标题 - 话题 
    private Text Txt_EventTitle;

    
    
    //剩余物流金钱
    private Text Txt_SurplusRevenue;

    private Text Txt_SecRevenue2;
    
    //tui 获取特效
    private GameObject Img_RevenueEffBase;

    //预防多次判断
    private bool m_IsSelectUI = false;
    //摇杆计时器
    private float DargTime;
    //是否在摇杆处按下
    private bool IsDarg = false;
    //摇杆监听
    private Lister RockerLister;
    //房间==Parant
    private Transform FloorTrans;

    //收益计时器
    private float RevenueTime;

    //当前每秒产出 1 第一次 2 第2次 3 倍数
    private double CurrSecRevenue;

    private double[] RealSecRevenues;

    private double[] UseSecRevenues;

    private int RealRevenuesIndex;

    private int UseRevenuesIndex;

    private float RealSecRevenueTime;

    private float RealSecRevenueTimeBase;

    private bool isCheckUseRevenue;


    //当前每秒产出 1 第一次 2 第2次 倍数
    private double CurrSecRevenue2;

    private Text Txt_CurrTime;

    private Text Txt_TotalGold;

    public void TestShowEvent()
    {
        TouchSpeciaEvent();
    }


    public void TestShowFloorEvent()
    {
        TouchFloorEvent();
    }
    /// <summary>
    /// 角色聚焦脚本
    /// </summary>
    private RoleCamera roleCamera;

    /// <summary>
    /// 设置UI的父节点
    /// </summary>
    private RectTransform Root;

    /// <summary>
    /// 主角
    /// </summary>
    private Role role;
    
    /// <summary>
    /// UI摄像机
    /// </summary>
    private Camera UICamera;

    /// <summary>
    /// 默认摄像机
    /// </summary>
    private Camera MainCamera;
    
    private bool isHor;
    
    //当前Audio的索引
    private int m_CurrAIndex = 0;
    
    /// <summary>
    /// 是否开启音效
    /// </summary>
    private bool IsOpenAudio = true;

    /// <summary>
    /// 是否开启震动
    /// </summary>
    private bool IsOpenShock = true;

    /// <summary>
    /// 当前建筑格子
    /// </summary>
    private DMap CurrMap;

    /// <summary>
    /// 当前楼层
    /// </summary>
    private int CurrFloor;
    /// <summary>
    /// 当前楼层监听
    /// </summary>
    private MapCreator currMapCreator;
    /// <summary>
    /// 配置表初始化数据
    /// </summary>
    private GData CurrGdata;
    /// <summary>
    /// 完成物流任务
    /// </summary>
    private bool CompleteQuest;

    /// <summary>
    /// Set when the add-gold view opens and cleared only by the UIEvent_CloseAddGoldUI listener, so
    /// repeated clicks or UIEvent_ShowAddGoldUI broadcasts open a single view.
    /// </summary>
    private bool isOpenAddGold;

    
    //提示对象池
    private Queue<Item_Tips_UICtrl> tipsPool = new Queue<Item_Tips_UICtrl>();
    //加金币对象池
    private Queue<Item_AddGold_UICtrl> addGoldPool = new Queue<Item_AddGold_UICtrl>();
    
    //显示获取金币对象池
    private Queue<Item_AddGetGold_UICtrl> addGetGoldPool = new Queue<Item_AddGetGold_UICtrl>();
    
    //多久加一次获取
    private Queue<Item_Expressions_UICtrl> ExpressionsPool = new Queue<Item_Expressions_UICtrl>();
    
    //多久加一次获取
    private Queue<Item_Progress_UICtrl> Progress_UICtrlPool = new Queue<Item_Progress_UICtrl>();

    /// <summary>
    /// Text queued by the UIEvent_ShowTips listener. UpdateTips pops one entry every 0.5 s, so
    /// several tips raised in the same frame appear one after another instead of stacking.
    /// </summary>
    private Queue<string> tipsQueue = new Queue<string>();
    /// <summary>
    /// Gold pop-up text queued by the UIEvent_AddGetGold listener and drained by UpdateTips at the
    /// same 0.5 s pace, under Emp_AddGetGold.
    /// </summary>
    private Queue<string> addGetGoldQueue = new Queue<string>();
    /// <summary>
    /// Counts down every frame and keeps going below zero while the queue is empty, so the first
    /// tip after a quiet spell shows at once.
    /// </summary>
    private float tipsInterval = 0;

    //显示获取金币计时器
    private float addGetGoldInterval = 0;
    
    //清理索引
    private float ClearPoolInterval = 20f;

    
    /// <summary>
    /// 初始化基础数据
    /// </summary>
    #region 

    /// <summary>
    /// 正常模式的相关数据
    /// </summary>
    /// 是否显示Arrow
    private bool IsShowArrow = false;
    //Arrow指向的物体
    private Transform ArrowTarget;
    //缓存的单个物体提示信息
    private Dictionary<string, Item_Task_UICtrl> TaskDic = new Dictionary<string, Item_Task_UICtrl>();

    //插入事件当前展示时间
    private float CurrShowInsertTime = 0;

    
    //插入事件下一次弹出时间
    private float NextInsertTime = 0;

    //插入事件去弹出
    private bool InsertEventGo = false;

    //他是否有插入事件
    private bool haveInsert = false;

    //有插入事件就不显示 摇杆
    private List<string> InsertEventKeys = new List<string>();

    //buff列表
    private Item_BuffList_UICtrl buffList;

    /// <summary>
    /// 特殊事件表
    /// </summary>
    private List<gameEvent> SpecialEvent = new List<gameEvent>();
    
    /// <summary>
    /// 用来判断特殊事件的
    /// </summary>
    private List<gameEvent> tempSpecialEvent = new List<gameEvent>();
    
    /// <summary>
    /// 实例化的list
    /// </summary>
    private List<GameObject> tempSpecialObj = new List<GameObject>();
    
    /// <summary>
    /// 多久加一个
    /// </summary>
    private float specialInterval = 0;
    
    /// <summary>
    /// 下一次加的时间
    /// </summary>
    private float specialNextTime = 0;


    /// <summary>
    /// 楼层事件表
    /// </summary>
    private List<gameEvent> FloorEvent = new List<gameEvent>();
    
    /// <summary>
    /// 用来判断楼层的
    /// </summary>
    private List<gameEvent> tempFloorEvent = new List<gameEvent>();
    
    /// <summary>
    /// 实例化的list
    /// </summary>
    private List<GameObject> tempFloorObj = new List<GameObject>();
    
    /// <summary>
    /// 多久加一个
    /// </summary>
    private float FloorInterval = 0;
    
    /// <summary>
    /// 下一次加的时间
    /// </summary>
    private float FloorNextTime = 0;

    #endregion

    //是否在攻击
    private bool isAttackState = false; 
    //是否在攻击
    private bool isAttacking = false;


    //擦除CD
    private bool isAttackCD = false;

    //擦除CD完成了没有
    private bool isAttacked = false;

    //是否按下擦除
    private bool isAttack = false;

    //擦除中的进度
    private float attack_TargetProgress = 0;
    //0.02每帧增加
    private float attack_CurrProgress = 0;
    /// <summary>
    /// Progress added by each Attacking step. At 0.02, 50 held steps fill the bar from 0 to 1.
    /// </summary>
    private float attack_addProgress = 0.02f;
    /// <summary>
    /// Cap on steps per ShowAttack cycle, counted in attack_CurrTimes. At 0.02 per step the bar is
    /// full after 50 steps, well under this cap.
    /// </summary>
    private int attack_Times = 500;

    /// <summary>
    /// Pointer listener on Btn_Attack. InitAttack wires it to press and release callbacks, making
    /// the button hold-to-charge rather than click.
    /// </summary>
    private Lister attackLister;

    //擦除CD进度条
    private Image Img_AttackProgress;

    //擦除CD箭头
    private Transform Img_AttackArrow;

    //设置BuffBtn队列
    private Dictionary<float, Item_BuffBtn_UICtrl> buffDic = new Dictionary<float, Item_BuffBtn_UICtrl>();

    /// <summary>
    /// Unread notice count, refreshed by CheckShowCanGet from NoticeUI_UICtrl.GetNewCount and shown
    /// on Txt_Notice.
    /// </summary>
    private int NoticeCount = 0;

    //当前解锁的摄像头数量
    private int CurrFloorProgress = 0;
    //剩余楼层数量的汇总情况 1 完成啦升级2 
    private int ProgressBtnState = 0;

    /// <summary>
    /// Holds one expression bubble per anchor Transform. ShowExpression reuses an existing entry,
    /// and BackExpression moves it back to ExpressionsPool.
    /// </summary>
    private Dictionary<Transform,Item_Expressions_UICtrl> ExpressionsDic = new Dictionary<Transform,Item_Expressions_UICtrl>();


    private int ArrowLevel;


    private bool isStop = false;
    
    //点击金币不足累加
    private int GoldNoEnoughCount = 0;
    //当前金币不足累加
    private int CurrNoEnoughCount = 0;

    //插badge的值
    private string CurrTipsValue = "";
    /// <summary>
    /// 运行时的代码
    /// </summary>
    #region 
    public void ErrotTask(string id)
    {
        // Dictionary.Remove returns false without throwing for an id that is not present, so
        // removing the same id twice does nothing.
        TaskDic.Remove(id);
    }

    /// <summary>
    /// 第一次引导
    /// </summary>
    IEnumerator ShowFirstQuest()
    {
        yield break;
    }


    

    private double sub = 0;


    
    bool isPlayRevenue = false;

    //上层当前+可领取数量
    private double currSurplusRevenue = 0;

    //上层当前+可领取数量临时
    private double currSurplusRevenueTemp = 0;
    
    private float currRevenueTime = 0;
    
    private int canAddGold = 0;

    private float currPauseRevenueTime = 0;
    #endregion

    //是否在缩放
    private bool IsZoom;
    //双指当前距离
    private float DoubleTouchCurrDis;
    //双指上一次距离
    private float DoubleTouchLastDis;

    
    void PlayAudio()
    {
        // Shared click sound that most button handlers play before opening their view.
        UnitySingleton<SoundMgr>.Instance.play_one_shot("Sounds/UIOnClick.mp3", false);
    }

    void TestMove()
    {
        role.StopNav(false);
    }

    private void FixedUpdate()
    {
        // Runs one charge step per physics tick, so holding the erase button fills the bar at the
        // fixed-step rate rather than the frame rate.
        Attacking();
    }

    private void CloseInsert(string name, object obj)
    {
        // Listener for UIEvent_CloseInsert. Clearing haveInsert lets UpdateEvent spawn the next
        // special or floor event icon.
        haveInsert = false;
    }

    private void OnClickTestAddLevel()
    {
        TestAddLevel();
    }

    private void OnClickAddGoldBtn()
    {
        OnClickAddGold("", null);
    }

    //擦除按下
    private void OnAttackPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
    {
        // Marks the button held and applies one step right away, so a tap that ends before the
        // next physics tick still counts once.
        isAttack = true;
        Attacking();
    }

    //擦除按起
    private void OnAttackPointerUp(UnityEngine.EventSystems.PointerEventData eventData)
    {
        // Releasing stops further steps but keeps attack_CurrProgress, so charging resumes where
        // it stopped on the next press.
        isAttack = false;
    }

    private void PlayRevenueTip()
    {
        // DORestart replays the revenue tip tween from its start on every revenue tick, even if
        // the previous run is still playing.
        Img_RevenueTip.DORestart();
    }

    private void CloseAddGoldCallback(string name, object data)
    {
        // Listener for UIEvent_CloseAddGoldUI. It lets OnClickAddGold open the add-gold view
        // again.
        isOpenAddGold = false;
    }

    private void CompleteQuestCallback(string name, object data)
    {
        CompleteQuest = true;
    }

    private void ShowAttackCallback(string name, object data)
    {
        ShowAttack();
    }

    private void HideAttackCallback(string name, object data)
    {
        HideAttack();
    }

    private void AttackOverCallback(string name, object data)
    {
        OnAttackOver();
    }
    
    private void ShowShopRed(string event_name, object udata)
    {
        // Listener for UIEvent_ShowShopRed. The dot is hidden again only in OnClickShop.
        Img_ShopRed.SetActive(true);
    }

    private void OnGetPower(string event_name, object udata)
    {
        
    }

    //收益提示
    private DOTweenAnimation Img_RevenueTip;

    public override void OnInit()
    {
        base.OnInit();
        // CurrGdata and CurrMap must be cached first. ShowTask reads CurrMap.questlst, and
        // InitAttack checks CurrGdata.boss.
        CurrGdata = ConfigMgr.Instance._gdata;
        CurrMap = CurrGdata.getCurMap();
        ShowTask();
        role = Role.Instance;
        // The balloon mini-game's gold button also emits UIEvent_ShowAddGoldUI, so both screens
        // open the add-gold view through OnClickAddGold.
        UnitySingleton<EventMgr>.Instance.AddListener("UIEvent_ShowAddGoldUI", OnClickAddGold);
        UnitySingleton<EventMgr>.Instance.AddListener("UIEvent_CloseAddGoldUI", CloseAddGoldCallback);
        UnitySingleton<EventMgr>.Instance.AddListener("UIEvent_ShowShopRed", ShowShopRed);
        UnitySingleton<EventMgr>.Instance.AddListener("UIEvent_ShowTips", ShowTipsCallback);
        UnitySingleton<EventMgr>.Instance.AddListener("UIEvent_AddGetGold", AddGetGoldCallback);
        // InitCanGet starts the one-second turntable countdown, InitEvent starts the 60 s and 90 s
        // event timers, and InitAttack shows or hides the erase button for the current boss.
        InitCanGet();
        InitEvent();
        InitAttack();
    }

    /// <summary>
    /// 显示金币和每秒收益
    /// </summary>
    private void Update()
    {
        // Money is shown rounded to a whole number, and per-second revenue keeps up to two
        // decimals; for example, 12.345 becomes 12.35/s.
        Txt_Gold.text = CurrGdata.Money.ToString("0");
        Txt_SecRevenue.text = CurrGdata.CurrSecRevenue.ToString("0.##") + "/s";
        // Revenue, tip queues and event timers all run on Time.deltaTime, so they stop advancing
        // while Time.timeScale is 0.
        UpdateRevenue();
        UpdateTips();
        UpdateEvent();
    }

    /// <summary>
    /// 擦除一步：按下时进度加 attack_addProgress（最多 attack_Times 步），显示在进度条上，到 1 擦除完成
    /// </summary>
    private void Attacking()
    {
        // Steps only while held, outside cooldown and under the attack_Times cap. Once
        // OnAttackOver sets isAttackCD, this guard stops further steps until ShowAttack clears it.
        if (!isAttack || isAttackCD || attack_CurrTimes >= attack_Times)
            return;
        attack_CurrTimes++;
        isAttacking = true;
        // Clamped to 1, so a step from 0.99 gives 1 rather than 1.01.
        attack_CurrProgress = System.Math.Min(attack_CurrProgress + attack_addProgress, 1f);
        Img_AttackProgress.fillAmount = attack_CurrProgress;
        // AttackOverCallback handles UIEvent_AttackOver and calls OnAttackOver, which ends
        // charging.
        if (attack_CurrProgress >= 1f)
            EventMgr.Instance.Emit("UIEvent_AttackOver", null);
    }

    /// <summary>
    /// 显示擦除按钮，进度从 0 开始
    /// </summary>
    private void ShowAttack()
    {
        isAttackState = true;
        // Resets the cooldown and the step counter together, so each new boss starts a fresh
        // 50-step charge from an empty bar.
        isAttackCD = isAttacked = false;
        attack_CurrProgress = 0;
        attack_CurrTimes = 0;
        Img_AttackProgress.fillAmount = 0;
        // Re-enabled here because OnAttackOver turns interactable off.
        Btn_Attack.interactable = true;
        Btn_Attack.gameObject.SetActive(true);
    }

    /// <summary>
    /// 收起擦除按钮
    /// </summary>
    private void HideAttack()
    {
        // Also clears the held flag, so a finger still down when the button hides does not keep
        // charging when ShowAttack brings it back.
        isAttackState = isAttack = isAttacking = false;
        Btn_Attack.gameObject.SetActive(false);
    }

    /// <summary>
    /// 擦除完成：进入 CD，按钮不能再按，到下一次 ShowAttack；保安去打 boss
    /// </summary>
    private void OnAttackOver()
    {
        // Dropping isAttack and setting isAttackCD makes every later Attacking call return early
        // until the next ShowAttack.
        isAttack = isAttacking = false;
        isAttackCD = isAttacked = true;
        Btn_Attack.interactable = false;
        EventMgr.Instance.Emit(GameEvent.eAttackBoss, true);
    }

    /// <summary>
    /// 打开加金币界面
    /// </summary>
    private void OnClickAddGold(string name, object data)
    {
        // Prevents a second add-gold view while one is open. The flag resets on
        // UIEvent_CloseAddGoldUI.
        if (isOpenAddGold)
            return;
        PlayAudio();
        isOpenAddGold = true;
        UnitySingleton<UI_manager>.Instance.ShowUIView<AddGoldUI_UICtrl>();
    }

    /// <summary>
    /// 测试：升到玩家等级表里的下一级
    /// </summary>
    private void TestAddLevel()
    {
        // Stops at the number of rows in _playerLevel; with 10 rows, the level never goes above
        // 10.
        if (CurrGdata.CurrPlayerLevel < ConfigMgr.Instance._playerLevel.Count)
            CurrGdata.CurrPlayerLevel++;
    }

    /// <summary>
    /// 特殊事件：按权重挑一个，记在本层，主界面加一个事件图标
    /// </summary>
    private void TouchSpeciaEvent()
    {
        gameEvent ev = RandomEvent(SpecialEvent);
        // The chosen id is stored on the current DMap, so the pending event is kept with that
        // floor's data.
        CurrMap.CurrSpecialEvent = ev.id;
        AddInsertEvent(ev);
    }

    /// <summary>
    /// 楼层事件：按权重挑一个，记在本层，主界面加一个事件图标
    /// </summary>
    private void TouchFloorEvent()
    {
        gameEvent ev = RandomEvent(FloorEvent);
        CurrMap.CurrFloorEvent = ev.id;
        AddInsertEvent(ev);
    }

    /// <summary>
    /// 设置里的评价：记下从设置打开，再打开评价界面
    /// </summary>
    private void OnClickEvaluation()
    {
        // Sets the FormSttingID count flag before the evaluation view opens.
        CountMgr.Instance.SetCount("FormSttingID", true);
        UnitySingleton<UI_manager>.Instance.ShowUIView<EvaluationUI_UICtrl>();
    }

    /// <summary>
    /// 打开气球小游戏（先进加载页）
    /// </summary>
    private void OnClickMiniGame()
    {
        UnitySingleton<UI_manager>.Instance.ShowUIView<MiniGameLoadingUI_UICtrl>();
    }

    /// <summary>
    /// 点中一个建造点：记为当前建造点，打开它的选择项，显示升级按钮
    /// </summary>
    public void SelectMapCreator(MapCreator map)
    {
        // currMapCreator must be set here before OnClickLevelUp, which reads its parent
        // ClassroomCtrl.
        currMapCreator = map;
        UnitySingleton<UI_manager>.Instance.ShowUIView<Item_SelectItem_UICtrl>().SetData(new SelectItemData { selectData = new SelectData { mapCreator = map } });
        Btn_LevelUp.gameObject.SetActive(true);
    }

    /// <summary>
    /// 升级按钮：当前建造点所在教室的建造点作为一批去升星
    /// </summary>
    private void OnClickLevelUp()
    {
        PlayAudio();
        // Queues every MapCreator from the parent classroom's GetMapLst, so the upgrade view
        // receives the whole room rather than only the selected point.
        UnitySingleton<UI_manager>.Instance.ShowUIView<UpStarUI_UICtrl>().AddMapCreators(new Queue<MapCreator>(currMapCreator.GetComponentInParent<ClassroomCtrl>().GetMapLst()));
    }

    /// <summary>
    /// 楼层进度按钮：打开楼层界面
    /// </summary>
    private void OnClickFloorProgress()
    {
        PlayAudio();
        UnitySingleton<UI_manager>.Instance.ShowUIView<ChangeSceneUI_UICtrl>();
    }

    /// <summary>
    /// 金币不足：累加次数并提示
    /// </summary>
    public void GoldNoEnough()
    {
        // GoldNoEnoughCount only grows here, and message 100701 is shown on every call.
        GoldNoEnoughCount++;
        ShowMsgBoxTran.Show("100701");
    }

    /// <summary>
    /// 当前楼层进行中的任务：每个一个任务挂件，放在 Emp_TaskList 下
    /// </summary>
    private void ShowTask()
    {
        // Creates one Item_Task prefab per quest of the current map, parented to Emp_TaskList.
        // AddTask registers each one by quest id.
        foreach (DQuest dq in CurrMap.questlst)
            AddTask(dq, Instantiate(Resources.Load<GameObject>("UI/Item_Task"), Emp_TaskList).GetComponent<Item_Task_UICtrl>());
    }

    /// <summary>
    /// 任务挂件按任务 id 记进 TaskDic，显示这个任务
    /// </summary>
    public void AddTask(DQuest dq, Item_Task_UICtrl item)
    {
        // The indexer replaces an existing entry, so a repeated quest id keeps only the latest
        // widget in TaskDic.
        TaskDic[dq.id] = item;
        item.SetData(this, dq);
    }

    /// <summary>
    /// 角色挂点 pos 上的对话气泡（talkNote 里 beginTrigger 为 trigger 的一句），显示 time 秒；
    /// 每个挂点最多一个，从 ExpressionsPool 取
    /// </summary>
    public void ShowExpression(Transform pos, string trigger, float time)
    {
        Item_Expressions_UICtrl item;
        // A bubble already at pos is re-shown with the new trigger and time. Otherwise a bubble is
        // taken from ExpressionsPool, or a new prefab is instantiated under this view when the
        // pool is empty.
        if (!ExpressionsDic.TryGetValue(pos, out item))
        {
            item = ExpressionsPool.Count > 0 ? ExpressionsPool.Dequeue() : Instantiate(Resources.Load<GameObject>("UI/Item_Expressions"), transform).GetComponent<Item_Expressions_UICtrl>();
            ExpressionsDic.Add(pos, item);
        }
        item.Show(pos, trigger, time);
    }

    /// <summary>
    /// 气泡收起，回到 ExpressionsPool
    /// </summary>
    public void BackExpression(Transform pos)
    {
        // pos must hold a bubble from ShowExpression; the Dictionary indexer throws
        // KeyNotFoundException otherwise.
        Item_Expressions_UICtrl item = ExpressionsDic[pos];
        ExpressionsDic.Remove(pos);
        // Deactivated rather than destroyed, so the next ShowExpression can reuse it.
        item.gameObject.SetActive(false);
        ExpressionsPool.Enqueue(item);
    }

    /// <summary>
    /// 每过一秒把每秒收益加到金币上，isCanAddGold 为 1 时不加
    /// </summary>
    private void UpdateRevenue()
    {
        RevenueTime += Time.deltaTime;
        if (RevenueTime < 1f)
            return;
        // Subtracting 1 keeps the leftover time; a frame ending at 1.03 s leaves 0.03 s toward the
        // next tick. At most one second is paid per frame.
        RevenueTime -= 1f;
        // When isCanAddGold is 1, the second is still used up, so that second's income is skipped
        // rather than deferred.
        if (CurrGdata.isCanAddGold == 1)
            return;
        CurrGdata.Money += CurrGdata.CurrSecRevenue;
        CurrGdata.MoneyAccumulate += CurrGdata.CurrSecRevenue;
        // Quest type 3 receives the revenue cast to int, which truncates; 2.7 per second counts as
        // 2.
        ConfigMgr.Instance.AddQuestValue(3, (int)CurrGdata.CurrSecRevenue);
        ConfigMgr.Instance.CheckAchievement();
        // Pooled +gold text under Emp_AddGetGold, formatted like the HUD; for example, +2.5.
        ObjectPool_Mgr.Instance.GetPool("Emp_Add_Gold", Emp_AddGetGold).GetComponent<Item_AddGold_UICtrl>().SetValue("+" + CurrGdata.CurrSecRevenue.ToString("0.##"));
        PlayRevenueTip();
        UnitySingleton<EventMgr>.Instance.Emit("UIEvent_AddGoldOver", null);
    }

    /// <summary>
    /// 提示、获取金币按间隔一条条弹出；每 ClearPoolInterval 秒清理一次池子
    /// </summary>
    private void UpdateTips()
    {
        tipsInterval -= Time.deltaTime;
        // Both queues release at most one entry per frame and then wait 0.5 s before the next.
        if (tipsInterval <= 0 && tipsQueue.Count > 0)
        {
            tipsInterval = 0.5f;
            ObjectPool_Mgr.Instance.GetPool("Item_Tips", transform).GetComponent<Item_Tips_UICtrl>().ShowTips(tipsQueue.Dequeue());
        }
        addGetGoldInterval -= Time.deltaTime;
        if (addGetGoldInterval <= 0 && addGetGoldQueue.Count > 0)
        {
            addGetGoldInterval = 0.5f;
            ObjectPool_Mgr.Instance.GetPool("Emp_Get_Gold", Emp_AddGetGold).GetComponent<Item_AddGetGold_UICtrl>().SetValue(addGetGoldQueue.Dequeue());
        }
        ClearPoolInterval -= Time.deltaTime;
        // Every 20 s of scaled time, all ObjectPool_Mgr pools are cleared, including the tip and
        // gold pop-up objects used above.
        if (ClearPoolInterval <= 0)
        {
            ClearPoolInterval = 20f;
            ObjectPool_Mgr.Instance.ClearPool();
        }
    }

    /// <summary>
    /// 提示排队（data 为文本）
    /// </summary>
    private void ShowTipsCallback(string name, object data)
    {
        // data must not be null, because ToString is called on it directly.
        tipsQueue.Enqueue(data.ToString());
    }

    /// <summary>
    /// 获取金币飘字排队（data 为文本）
    /// </summary>
    private void AddGetGoldCallback(string name, object data)
    {
        addGetGoldQueue.Enqueue(data.ToString());
    }

    /// <summary>
    /// 打开转盘
    /// </summary>
    private void OnClickTurntable()
    {
        PlayAudio();
        UnitySingleton<UI_manager>.Instance.ShowUIView<TurntableUI_UICtrl>();
    }

    /// <summary>
    /// 打开签到
    /// </summary>
    private void OnClickSignIn()
    {
        PlayAudio();
        UnitySingleton<UI_manager>.Instance.ShowUIView<SignInUI_UICtrl>();
    }

    /// <summary>
    /// 打开通知
    /// </summary>
    private void OnClickNotice()
    {
        PlayAudio();
        UnitySingleton<UI_manager>.Instance.ShowUIView<NoticeUI_UICtrl>();
    }

    /// <summary>
    /// 红点检查，转盘奖励每秒倒计时
    /// </summary>
    private void InitCanGet()
    {
        // Both events re-run the red-dot check. NoticeUI and OfflineRawardUI emit
        // UIEvent_SpecialLeaveQueue when destroyed, so closing either refreshes the dots.
        EventMgr.Instance.AddListener("UIEvent_CheckShowCanGet", CheckShowCanGet);
        EventMgr.Instance.AddListener("UIEvent_SpecialLeaveQueue", CheckShowCanGet);
        // InvokeRepeating by method name: the first call comes after 1 s and then every 1 s,
        // independent of Update.
        InvokeRepeating("CheckTurntablePrize", 1, 1);
        // Runs once immediately so the dots are correct before any event arrives.
        CheckShowCanGet("", null);
    }

    /// <summary>
    /// 红点：转盘奖励在倒计时、今天还没签到、有没看过的通知、达成没领的成就
    /// </summary>
    private void CheckShowCanGet(string name, object data)
    {
        // The turntable dot stays visible while a prize countdown is running, that is, while
        // CurrTurntablePrizeTime is above 0.
        Txt_CanGetTurntable.gameObject.SetActive(CurrGdata.CurrTurntablePrizeTime > 0);
        Txt_CanGetSignIn.gameObject.SetActive(SignInUI_UICtrl.CanSignIn());
        NoticeCount = NoticeUI_UICtrl.GetNewCount();
        Txt_Notice.text = NoticeCount.ToString();
        Img_CanGetNotice.SetActive(NoticeCount > 0);
        // CheckAchievement's return value is used as the number of claimable achievements for both
        // the label and the dot.
        int canGetAchievement = ConfigMgr.Instance.CheckAchievement();
        Txt_Achievement.text = canGetAchievement.ToString();
        Img_CanGetAchievement.SetActive(canGetAchievement > 0);
    }

    /// <summary>
    /// 转盘奖励的时间减一秒，到 0 奖励加进金币（已领取）
    /// </summary>
    private void CheckTurntablePrize()
    {
        if (CurrGdata.CurrTurntablePrizeTime <= 0)
            return;
        // Pre-decrement: with 1 s left, the value becomes 0 and the prize is paid in the same
        // tick, exactly once. At 0 or below, the method returned above without emitting.
        if (--CurrGdata.CurrTurntablePrizeTime == 0)
        {
            CurrGdata.Money += CurrGdata.CurrTurntablePrize;
            CheckShowCanGet("", null);
        }
        // Emitted on every tick while the countdown was positive, including the tick that pays
        // out.
        EventMgr.Instance.Emit("UIEvent_CheckPrize", null);
    }

    /// <summary>
    /// 右上商店：打开皮肤商店
    /// </summary>
    private void OnClickShop()
    {
        PlayAudio();
        Img_ShopRed.SetActive(false);
        UnitySingleton<UI_manager>.Instance.ShowUIView<SkinShopUI_UICtrl>();
    }

    /// <summary>
    /// 科研时间：打开研究所
    /// </summary>
    private void OnClickResearch()
    {
        PlayAudio();
        UnitySingleton<UI_manager>.Instance.ShowUIView<ResearchUI_UICtrl>();
    }

    //科研一天的秒数
    private const float ResearchDayTime = 60f;
    //科研这一天已经过的秒数
    private float researchTime = 0;

    /// <summary>
    /// 科研：正在做的研究每 ResearchDayTime 秒过一天，显示进度和天数
    /// </summary>
    private void LateUpdate()
    {
        // Only the first project with isDoing is advanced. With none, the slider and time text
        // hide and the partial day resets to 0.
        DProjectPay pay = ConfigMgr.Instance.GetResearchPays().Find(p => p.isDoing);
        Slider_Research.gameObject.SetActive(pay != null);
        Txt_ResearchTime.gameObject.SetActive(pay != null);
        if (pay == null)
        {
            researchTime = 0;
            return;
        }
        researchTime += Time.deltaTime;
        if (researchTime >= ResearchDayTime)
        {
            // Subtracting keeps the overflow, so every 60 s spent on a project adds exactly one
            // day through AddResearchDays.
            researchTime -= ResearchDayTime;
            ConfigMgr.Instance.AddResearchDays(pay, 1);
        }
        // Progress includes the partial day: currTime 2, researchTime 30 and targetTime 5 give (2
        // + 0.5) / 5 = 0.5.
        Slider_Research.value = (pay.currTime + researchTime / ResearchDayTime) / pay.targetTime;
        Txt_ResearchTime.text = pay.currTime + "/" + pay.targetTime;
    }

    /// <summary>
    /// 打开成就
    /// </summary>
    private void OnClickAchievement()
    {
        PlayAudio();
        UnitySingleton<UI_manager>.Instance.ShowUIView<AchievementUI_UICtrl>();
    }

    //擦除已走的步数
    private int attack_CurrTimes = 0;

    /// <summary>
    /// 擦除按钮的按下/抬起接到 OnAttackPointerDown/Up；boss 来了显示擦除、走了收起，有 boss 才显示
    /// </summary>
    private void InitAttack()
    {
        attackLister = Btn_Attack.GetComponent<Lister>();
        // onDown and onUp make the button hold-to-charge. A boss already present at init shows the
        // button immediately; otherwise it stays hidden until UIEvent_ShowAttack.
        attackLister.onDown = OnAttackPointerDown;
        attackLister.onUp = OnAttackPointerUp;
        EventMgr.Instance.AddListener("UIEvent_ShowAttack", ShowAttackCallback);
        EventMgr.Instance.AddListener("UIEvent_HideAttack", HideAttackCallback);
        EventMgr.Instance.AddListener("UIEvent_AttackOver", AttackOverCallback);
        if (CurrGdata.boss != null)
            ShowAttack();
        else
            HideAttack();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // Removes the three erase-button listeners that InitAttack registered.
        EventMgr.Instance.RemoveListener("UIEvent_ShowAttack", ShowAttackCallback);
        EventMgr.Instance.RemoveListener("UIEvent_HideAttack", HideAttackCallback);
        EventMgr.Instance.RemoveListener("UIEvent_AttackOver", AttackOverCallback);
    }

    /// <summary>
    /// 事件表按 eventType 分成特殊(1)和楼层(2)，开始计时；事件图标点掉后清 haveInsert
    /// </summary>
    private void InitEvent()
    {
        // eventType 1 fills the special table and 2 fills the floor table; other types go into
        // neither. The first special event is due 60 s after init, and the first floor event 90 s
        // after.
        SpecialEvent = ConfigMgr.Instance._gameEvent.FindAll(e => e.eventType == 1);
        FloorEvent = ConfigMgr.Instance._gameEvent.FindAll(e => e.eventType == 2);
        specialNextTime = specialInterval = 60;
        FloorNextTime = FloorInterval = 90;
        EventMgr.Instance.AddListener("UIEvent_CloseInsert", CloseInsert);
    }

    /// <summary>
    /// 计时到了、主界面上又没有事件时，弹一个特殊/楼层事件；楼层计时到了没有 boss 时来一个 boss
    /// </summary>
    private void UpdateEvent()
    {
        specialNextTime -= Time.deltaTime;
        // While an event icon is open, the timer keeps running below zero, so the next special
        // event fires on the first frame after haveInsert clears.
        if (specialNextTime <= 0 && !haveInsert)
        {
            specialNextTime = specialInterval;
            TouchSpeciaEvent();
        }
        FloorNextTime -= Time.deltaTime;
        // boss 和楼层事件用同一个计时：没有 boss 时来一个
        if (FloorNextTime <= 0 && (!haveInsert || CurrGdata.boss == null))
        {
            // With an icon open but no boss, the timer still resets and a boss for layer
            // CurMapLayer + 1 is created, but no floor event is added.
            FloorNextTime = FloorInterval;
            if (CurrGdata.boss == null)
                AiMgr.Instance.CreateBoss(CurrGdata.CurMapLayer + 1);
            if (!haveInsert)
                TouchFloorEvent();
        }
    }

    /// <summary>
    /// 按 eventWeight 随机挑一个，权重 0 的挑不到
    /// </summary>
    private gameEvent RandomEvent(List<gameEvent> events)
    {
        // Cumulative pick. Weights 3, 5 and 2 total 10, and Random.Range(0, 10) yields 0 to 9. For
        // r = 4, the first entry is skipped (4 ≥ 3, r becomes 1) and the second is returned (1 <
        // 5).
        int weight = 0;
        foreach (gameEvent ev in events)
            weight += ev.eventWeight;
        int r = Random.Range(0, weight);
        foreach (gameEvent ev in events)
        {
            // A zero weight can never satisfy r < 0, so it is never picked. With an empty list, or
            // every weight zero, the loop falls through to null.
            if (r < ev.eventWeight)
                return ev;
            r -= ev.eventWeight;
        }
        return null;
    }

    /// <summary>
    /// 主界面加一个事件图标
    /// </summary>
    private void AddInsertEvent(gameEvent ev)
    {
        // haveInsert is set before the icon is built and stays set until UIEvent_CloseInsert, so
        // UpdateEvent adds no new special or floor event in the meantime.
        haveInsert = true;
        Instantiate(Resources.Load<GameObject>("UI/Item_InsertEvent"), transform).GetComponent<Item_InsertEvent_UICtrl>().SetData(ev);
    }
}
