/*
 * Main view of the balloon mini-game. OnInit instantiates the BallonGame scene as a separate root
 * object, links its BallonCtrl and BallonLevelData, wires the hold-based shoot button, and
 * subscribes to five refresh events. It then fills the HUD and emits UIEvent_MiniGameLoadingOver
 * to release the loading screen. The scene raises those events when charge, energy, upgrades,
 * level or ready state change. Upgrade buttons pay from the shared GData gold and balloon
 * fragments through PayLevelUp. OnDestroy unsubscribes the same events and destroys the scene.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 气球UI
/// </summary>
public partial class MiniGameBallonUI_UICtrl: UI_ctrl
{
    #region 

    /// <summary>
    /// 金币
    /// </summary>
    private double CurrGold = 0;
    /// <summary>
    /// 当前选中的金币
    /// </summary>
    private double CurrSelectGold = 0;

    /// <summary>
    /// 倍数后的金币也可以说是最终结果
    /// </summary>
    private double CurrSelectGoldBet = 0;
    /// <summary>
    /// 滑块值
    /// </summary>
    private float SelectGoldSliderValue = 0;

    /// <summary>
    /// 当前关卡的剩余数量
    /// </summary>
    private int CurrLevelSurplusNum = 0;

    
    /// <summary>
    /// 当前获取倍数数量
    /// </summary>
    private int CurrLevelTotalNum = 0;

    /// <summary>
    /// 当前关卡的进度
    /// </summary>
    private float CurrLevelPro = 0;
    private float RewardTimes = 0;

    #endregion


    #region 

    //控制中心
    private BallonCtrl ballonCtrl;
    //关卡
    private BallonLevelData levelCtrl;

    private AddBallonFragUI_UICtrl uiCtrl;
    
    /// <summary>
    /// 配置表初始化数据
    /// </summary>
    private GData CurrGdata;
    private string floorStr;
    private bool isVer;

    private int comboNum = 0;

    

    
    #region 

    /// <summary>
    /// 对象
    /// </summary>
    //combo对象
    private GameObject combo;
    //ui能量对象
    private GameObject energy;
    //能量U 单个关卡 牛角
    private GameObject leftTop;
    //游戏场景
    private GameObject gameScene;
    //作物对象
    private GameObject buffs;
    //角色buff对象
    private GameObject leftDown;
    //进度
    private GameObject rightDown;
    //当金额可领取时
    private GameObject Img_CanGet;
    
    //添加遮罩 点击开始充能
    private UnityEngine.UI.Text tips;


    //提示title
    private UnityEngine.UI.Text levelPrev;
    private UnityEngine.UI.Text levelNow;
    private UnityEngine.UI.Text levelNext;
    private UnityEngine.UI.Text levelBoss;

    //判断物体指示
    private GameObject Img_Finger;

    #endregion


    #region 

    /// <summary>
    /// 角色buff对象
    /// </summary>
    
    //攻击力 buff
    private UnityEngine.UI.Text attBuff;
    //攻击等级
    private UnityEngine.UI.Text attLevel;
    //攻击升级需要的钱
    private UnityEngine.UI.Text attLevelUpMoney;
    //攻击升级需要的碎片
    private UnityEngine.UI.Text attLevelUpFrag;

    //技能 buff
    private UnityEngine.UI.Text skillBuff;
    //技能 等级
    private UnityEngine.UI.Text skillLevel;
    //技能 升级需要的钱
    private UnityEngine.UI.Text skillLevelUpMoney;
    //技能 升级需要的碎片
    private UnityEngine.UI.Text skillLevelUpFrag;

    //攻击力面板的 buff
    private UnityEngine.UI.Text attBuffText;
    private UnityEngine.UI.Text spBuffText;

    #endregion


    #region 

    /// <summary>
    /// 能量对象
    /// </summary>
    
    //能量条
    private UnityEngine.UI.Slider energySlider;

    #endregion

    #region 

    /// <summary>
    /// 游戏场景
    /// </summary>
    
    //预制体对象
    private GameObject Emp_GamePre;

    #endregion

    #region 

    /// <summary>
    /// 粮食对象
    /// </summary>
    
    //金币
    private UnityEngine.UI.Text Txt_Gold;

    /// <summary>
    /// 收集的碎片数量
    /// </summary>
    private UnityEngine.UI.Text Txt_BallonFrag;


    /// <summary>
    /// 开始游戏
    /// </summary>
    private UnityEngine.UI.Text Txt_StartGame;

    /// <summary>
    /// 剩余敌人文字
    /// </summary>
    private UnityEngine.UI.Text Txt_RestEnemy;

    /// <summary>
    /// 当前选中的金币
    /// </summary>
    private UnityEngine.UI.Text Txt_SelectGoldValue;


    private UnityEngine.UI.Text Txt_RecoveryTime;

    //剩余单位数
    private UnityEngine.UI.Text Txt_RestEnemy_Value;
    //连击
    private TMPro.TextMeshProUGUI comboText;


    
    //选择金额拉动条
    private UnityEngine.UI.Slider Slider_SelectGold;
    
    //BUTTON游戏设置按钮
    private UnityEngine.UI.Button Btn_Close;

    /// <summary>
    /// 开始游戏
    /// </summary>
    private UnityEngine.UI.Button Btn_StartGame;

    
    //创造提示信息
    private UnityEngine.UI.Button Btn_Shoot;
    //创造提示信息
    private UnityEngine.UI.Button Btn_GiftReward;

    /// <summary>
    /// 充能条进度
    /// </summary>
    private UnityEngine.UI.Image Btn_Charge_Fill;
    /// <summary>
    /// 充能条进度混乱
    /// </summary>
    private UnityEngine.UI.Image Btn_Charge_Fill2;

    /// <summary>
    /// 充能按钮
    /// </summary>
    private UnityEngine.UI.Button Btn_Charge;
    
    /// <summary>
    /// 升级
    /// </summary>
    //攻击升级
    private UnityEngine.UI.Button Btn_Att_Up;
    private UnityEngine.UI.Button Btn_SpAtt_Up;

    /// <summary>
    /// 添加
    /// </summary>
    private UnityEngine.UI.Button Btn_AddMoney;
    private UnityEngine.UI.Button Btn_AddFrag;

    
    /// <summary>
    /// 关卡进度拉动条
    /// </summary>
    private UnityEngine.UI.Slider Slider_LevelPro;
    
    private UnityEngine.ParticleSystem Par_SkillAtt;
    private UnityEngine.ParticleSystem Par_Att;


    private UnityEngine.UI.Button Btn_ChargePlus;
    private UnityEngine.UI.Button Btn_ChargeMinus;
    private UnityEngine.UI.Button Btn_RecoveryTime;

    #endregion

    #region 

    /// <summary>
    /// 关卡数
    /// </summary>
    
    //关卡进度条父级
    private GameObject Levels;

    //关卡进度进度条父级
    private GameObject Emp_LevelPro;

    #endregion


    #region 

    /// <summary>
    /// 每次倍数
    /// </summary>
    
    //关卡进度条父级
    private UnityEngine.UI.Text Txt_OneTimes;
    private UnityEngine.UI.Text Txt_TwoTimes;
    private UnityEngine.UI.Text Txt_ThreeTimes;

    #endregion

    #endregion


    /// <summary>
    /// 新手判断用
    /// </summary>
    private bool isShowFinger;
    
    /// <summary>
    /// 新手判断用
    /// </summary>
    private float CurrFingerTime;

    
    /// <summary>
    /// 拖动棒移动相关
    /// </summary>
    #region 
    //base
    private UnityEngine.UI.Image Img_RockerBase;
    //罗卡listener
    private Lister RockerLister;
    //Rocker控杆
    private UnityEngine.UI.Image Img_Rocker;
    #endregion
    


    /// <summary>
    /// UI相机
    /// </summary>
    private Camera UICamera;


    /// <summary>
    /// UI管理
    /// </summary>
    private UI_manager uI_manager;
    #region 

    
    //当加单击时广播事件
    private void AddGoldUI()
    {
        // MainUI_UICtrl handles UIEvent_ShowAddGoldUI through OnClickAddGold, which ignores the
        // "123" payload and opens the add-gold view unless one is already open.
        UnitySingleton<EventMgr>.Instance.Emit("UIEvent_ShowAddGoldUI", "123");
    }

    #endregion
    

    #region 

    //出拳按下
    void OnPointerDown(UnityEngine.EventSystems.BaseEventData e)
    {
        // Press and release are forwarded separately to BallonCtrl through the Lister wired in
        // OnInit, so shooting follows how long the button is held.
        ballonCtrl.PointerDownCallback();
    }

    //出拳按起
    void OnPointerUp(UnityEngine.EventSystems.BaseEventData e)
    {
        ballonCtrl.PointerUpCallback();
    }

    void OnPointerClickAddGold()
    {
        AddGoldUI();
    }

    void OnPointerClickAddFrag()
    {
        AddFragUI();
    }

    void RefreshChargeCallback(string name, object data)
    {
        // EventMgr listeners take an event name and payload. These wrappers drop both and call the
        // matching refresh.
        RefreshCharge();   
    }

    void RefreshEnergyCallback(string name, object data)
    {
        RefreshEnergy();
    }


    void RefreshBuffCallback(string name, object data)
    {
        RefreshBuff();
    }

    void RefreshLevelCallback(string name, object data)
    {
        RefreshLevel();
    }
    

    void ReadyMiniGameCallback(string name, object data)
    {
        ReadyMiniGame();
    }
    

    #endregion

    /// <summary>
    /// 打开加碎片界面
    /// </summary>
    void AddFragUI()
    {
        UnitySingleton<UI_manager>.Instance.ShowUIView<AddBallonFragUI_UICtrl>();
    }

    void RefreshCharge()
    {
        // Casting before dividing keeps the fraction; 3 of 4 charge gives 0.75 fill.
        Btn_Charge_Fill.fillAmount = (float)ballonCtrl.charge / ballonCtrl.chargeMax;
    }

    void RefreshEnergy()
    {
        // Same cast, so the slider gets a 0-to-1 share of the remaining energy.
        energySlider.value = (float)ballonCtrl.energyRest / ballonCtrl.energyMax;
    }

    /// <summary>
    /// 攻击、技能的等级、攻击力和升级要的金币、碎片（mgBallSpell）
    /// </summary>
    void RefreshBuff()
    {
        // Costs shown are those of each current level's mgBallSpell row, the same row PayLevelUp
        // charges to reach the next level.
        mgBallSpell att = ConfigMgr.Instance.GetBallSpell(ballonCtrl.lvAtt);
        mgBallSpell sp = ConfigMgr.Instance.GetBallSpell(ballonCtrl.lvSpAtt);
        attLevel.text = "Lv." + ballonCtrl.lvAtt;
        attBuff.text = ballonCtrl.baseAtt.ToString();
        attLevelUpMoney.text = att.Goldcost.ToString("0");
        attLevelUpFrag.text = att.itemcost.ToString();
        skillLevel.text = "Lv." + ballonCtrl.lvSpAtt;
        skillBuff.text = ballonCtrl.baseSpAtt.ToString();
        skillLevelUpMoney.text = sp.Goldcost.ToString("0");
        skillLevelUpFrag.text = sp.itemcost.ToString();
    }

    /// <summary>
    /// 上一关、这一关、下一关和下一个 Boss 关
    /// </summary>
    void RefreshLevel()
    {
        int now = levelCtrl.levelNow;
        // Level 1 has no previous level, so that slot is blank, and a levelNextBoss of 0 or less
        // blanks the boss slot. At level 4 with the next boss at 5, the row reads 3, 4, 5, 5.
        levelPrev.text = now > 1 ? (now - 1).ToString() : "";
        levelNow.text = now.ToString();
        levelNext.text = (now + 1).ToString();
        levelBoss.text = levelCtrl.levelNextBoss > 0 ? levelCtrl.levelNextBoss.ToString() : "";
    }

    /// <summary>
    /// 准备开始：显示开始按钮和提示，刷新所有数值
    /// </summary>
    void ReadyMiniGame()
    {
        // Runs on init and on each UIEvent_BallonReadyMiniGame, re-showing the start button and
        // tip that OnClickStartGame hides.
        Btn_StartGame.gameObject.SetActive(true);
        Txt_StartGame.text = string.Format(ConfigMgr.Instance.GetLanguage(101002), levelCtrl.levelNow);
        tips.gameObject.SetActive(true);
        tips.text = ConfigMgr.Instance.GetLanguage(101000);
        RefreshLevel();
        RefreshBuff();
        RefreshEnergy();
        RefreshCharge();
    }

    /// <summary>
    /// 创建游戏场景，注册刷新事件，准备好后通知加载页
    /// </summary>
    public override void OnInit()
    {
        base.OnInit();
        CurrGdata = ConfigMgr.Instance._gdata;
        // Instantiated without a parent, so the game scene is a scene root rather than a child of
        // this view, and OnDestroy destroys it explicitly.
        gameScene = Instantiate(Resources.Load<GameObject>("MiniGame/BallonGame"));
        ballonCtrl = gameScene.GetComponent<BallonCtrl>();
        levelCtrl = gameScene.GetComponent<BallonLevelData>();
        // levelCtrl receives this view before any refresh runs, since ReadyMiniGame reads levelNow
        // from it.
        levelCtrl.Init(this);
        Lister shootLister = Btn_Shoot.GetComponent<Lister>();
        shootLister.onDown = OnPointerDown;
        shootLister.onUp = OnPointerUp;
        EventMgr eventMgr = UnitySingleton<EventMgr>.Instance;
        eventMgr.AddListener("UIEvent_BallonRefreshCharge", RefreshChargeCallback);
        eventMgr.AddListener("UIEvent_BallonRefreshEnergy", RefreshEnergyCallback);
        eventMgr.AddListener("UIEvent_BallonRefreshBuff", RefreshBuffCallback);
        eventMgr.AddListener("UIEvent_BallonRefreshLevel", RefreshLevelCallback);
        eventMgr.AddListener("UIEvent_BallonReadyMiniGame", ReadyMiniGameCallback);
        // The HUD is filled before UIEvent_MiniGameLoadingOver, the event MiniGameLoadingUI_UICtrl
        // waits for before removing itself.
        ReadyMiniGame();
        eventMgr.Emit("UIEvent_MiniGameLoadingOver", null);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        EventMgr eventMgr = UnitySingleton<EventMgr>.Instance;
        // Removes the same five listeners that OnInit added.
        eventMgr.RemoveListener("UIEvent_BallonRefreshCharge", RefreshChargeCallback);
        eventMgr.RemoveListener("UIEvent_BallonRefreshEnergy", RefreshEnergyCallback);
        eventMgr.RemoveListener("UIEvent_BallonRefreshBuff", RefreshBuffCallback);
        eventMgr.RemoveListener("UIEvent_BallonRefreshLevel", RefreshLevelCallback);
        eventMgr.RemoveListener("UIEvent_BallonReadyMiniGame", ReadyMiniGameCallback);
        Destroy(gameScene);
    }

    /// <summary>
    /// 金币和碎片
    /// </summary>
    void Update()
    {
        Txt_Gold.text = CurrGdata.Money.ToString("0");
        Txt_BallonFrag.text = CurrGdata.BalloonFragment.ToString();
    }

    void OnClickStartGame()
    {
        // Hides the start prompt and tip before BallonLevelData starts the level.
        Btn_StartGame.gameObject.SetActive(false);
        tips.gameObject.SetActive(false);
        levelCtrl.StartLevel();
    }

    void OnClickClose()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
    }

    void OnClickGiftReward()
    {
        UnitySingleton<UI_manager>.Instance.ShowUIView<BallonClearanceUI_UICtrl>();
    }

    void OnClickAttUp()
    {
        // PayLevelUp only deducts the cost. The level is raised here, and BallonCtrl recomputes
        // attack from it.
        if (PayLevelUp(CurrGdata.BalloonAttLevel))
        {
            CurrGdata.BalloonAttLevel++;
            ballonCtrl.RefreshAtt();
        }
    }

    void OnClickSpAttUp()
    {
        // Same flow as the attack upgrade, for the skill level.
        if (PayLevelUp(CurrGdata.BalloonSpAttLevel))
        {
            CurrGdata.BalloonSpAttLevel++;
            ballonCtrl.RefreshAtt();
        }
    }

    /// <summary>
    /// 从 level 升一级：没有下一级或金币、碎片不够就提示，否则扣掉这一级的花费
    /// </summary>
    bool PayLevelUp(int level)
    {
        mgBallSpell spell = ConfigMgr.Instance.GetBallSpell(level);
        // If there is no row for level + 1, the level is already at its maximum: 101003 is shown
        // and nothing is charged.
        if (ConfigMgr.Instance.GetBallSpell(level + 1) == null)
        {
            ShowMsgBoxTran.Show("101003");
            return false;
        }
        // Gold and fragments must both cover the cost. With Goldcost 500, itemcost 2, money 600
        // and one fragment, it shows 101004 and charges nothing.
        if (CurrGdata.Money < spell.Goldcost || CurrGdata.BalloonFragment < spell.itemcost)
        {
            ShowMsgBoxTran.Show("101004");
            return false;
        }
        CurrGdata.Money -= spell.Goldcost;
        CurrGdata.BalloonFragment -= spell.itemcost;
        return true;
    }

    /// <summary>
    /// 过关：提示这关拿到的金币和碎片
    /// </summary>
    public void ShowWin(int level)
    {
        // Fills language text 101001 with the level number, the second entry of levelCtrl.bonus
        // and AddFragNum.
        tips.text = string.Format(ConfigMgr.Instance.GetLanguage(101001), level, levelCtrl.bonus[1], levelCtrl.AddFragNum);
    }
}
