/*
 * Loads every config table at startup, builds lookup dictionaries from them, then reads or creates
 * the player's encrypted save and keeps it saved. Init loads the tables and starts InitDataOver,
 * which fills the dictionaries and then starts LoadSystemData. StartCoroutine runs a coroutine up
 * to its first yield, so the lookups exist by the time Init calls LoadingUI. LoadSystemData puts
 * the save into _gdata, registers listeners that count loading steps, works out offline gold and
 * daily resets, and ends with InitIsOver, which turns on periodic saving in Update. The remaining
 * methods read or change _gdata for revenue, quests, research and achievements.
 */
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class ConfigMgr : UnitySingleton<ConfigMgr>
{
    /// <summary>
    ///  获取配置信息 
    /// </summary>
    /// <returns></returns>

    #region 无人机配置信息类型无人机
    public List<FDdrones> _FDdrones;
    #endregion
    #region 学生信息类型研究所类型研究所学生能力列表
    public List<FDstudent> _FDstudent;
    #endregion
    #region 购买缩放项目表类型教育缩放
    public List<itemPay> _itemPay;
    #endregion
    #region 项目里程碑项目进度项目类型研究所项目
    public List<itemPro> _itemPro;
    #endregion
    #region 项目属性购买类型研究所升级类型研究所当前值
    public List<projectPay> _projectPay;
    #endregion
    #region 项目属性类型研究所类型研究所属性
    public List<projectPro> _projectPro;
    #endregion
    #region 老师基础属性教师缩放教育缩放基础经济
    public List<teacher> _teacher;
    #endregion
    #region 任务名任务任务进度任务名称
    public List<quest> _quest;
    #endregion
    #region 语言表
    public List<language> _language;
    #endregion
    #region 评分表
    public List<mgRating> _mgRating;
    #endregion
    #region 球小游戏气球难度
    public List<mgBallLevel> _mgBallLevel;
    #endregion
    #region 球小游戏气球技能
    public List<mgBallSpell> _mgBallSpell;
    #endregion
    #region 随机事件事件名事件名事件目标
    public List<gameEvent> _gameEvent;
    #endregion
    #region 楼层楼层名称楼层
    public List<floor> _floor;
    #endregion
    #region 朋友邀请列表
    public List<babayy> _babayy;
    #endregion
    #region 教育员expNeed : 多少经济招聘一次列表基础值
    public List<recruitTeacher> _recruitTeacher;
    #endregion
    #region 玩家升级列表类型难度升级
    public List<playerLevel> _playerLevel;
    #endregion
    #region 对话
    public List<talkNote> _talkNote;
    #endregion
    #region 皮肤
    public List<goodsShop> _goodsShop;
    #endregion
    #region 皮肤LIST
    public List<goodsShop> skinLst;
    #endregion
    #region 碎片LIST
    public List<goodsShop> FragmentsLst;
    #endregion
    #region 球小游戏奖励
    public List<mgBallReward> _mgBallReward;
    #endregion
    #region 皮肤类
    /// <summary>
    /// Built by InitDataOver and keyed by goodsID; when an ID repeats, the later row replaces the
    /// earlier one.
    /// </summary>
    public Dictionary<int, goodsShop> goodsShopDic;
    #endregion
    #region goodsPro
    public List<goodsPro> _goodsPro;
    #endregion
    #region incomeRewards
    public List<incomeRewards> _incomeRewards;
    #endregion
    #region achievements
    public List<achievements> _achievements;
    /// <summary>
    /// Maps acType to its rows in table order; a row's position in the list is its level minus one,
    /// which GetCurrAchievement relies on.
    /// </summary>
    public Dictionary<int, List<achievements>> AchievementsDic;
    /// <summary>
    /// Holds the row GetCurrAchievement last picked for each acType; CheckAchievement reads it
    /// straight after CanGetAchievement.
    /// </summary>
    public Dictionary<int, achievements> CurrAchievementsDic;
    #endregion
    #region acrewbox
    public List<acrewbox> _acrewbox;
    public Dictionary<int, List<acrewbox>> AcrewboxDic;
    #endregion
    #region 对话
    /// <summary>
    /// Maps a talkNote beginTrigger to every row with that trigger, in table order.
    /// </summary>
    public Dictionary<string, List<talkNote>> TalkDic;
    public StringBuilder talkStringBuilder;
    #endregion

    /// <summary>
    /// Maps buildID to countLimit, gathered from the buildings of every floor row.
    /// </summary>
    private Dictionary<int, int> buildMaxCount;
    /// <summary>
    /// Maps floorID to the LvLimit of the first itemPay row for that floor.
    /// </summary>
    private Dictionary<int, int> FloorMaxLv;
    /// <summary>
    /// Keyed by floorID, roomID, itemType and itemID written one after another as text (see
    /// InitDataOver).
    /// </summary>
    private Dictionary<string, int> ClassroomMaxCount;
    private Dictionary<string, int> ClassroomMaxLv;
    private Dictionary<int, int> MaxStarEachFloor;
    /// <summary>
    /// RefreshMoneyAdd looks up each built item here by its type and id to get npcMakeGold.
    /// </summary>
    private Dictionary<ItemKey, itemPay> itemDict;
    /// <summary>
    /// Maps floorID to itemType to the itemPay rows, in table order.
    /// </summary>
    private Dictionary<int, Dictionary<int, List<itemPay>>> itemTypeDic;
    private Dictionary<string, Dictionary<int, List<teacher>>> teacherTypeDic;
    /// <summary>
    /// Keyed by floorID, classID and teacherLevel written as text, e.g. 1, 2, 3 gives "123".
    /// </summary>
    private Dictionary<string, List<teacher>> teacherDic;
    private Dictionary<int, List<FDdrones>> fDdronesDic;
    private Dictionary<int, List<FDstudent>> fDstudentDic;
    private Dictionary<string, projectPro> ResearchDataDic;
    /// <summary>
    /// Maps payID to its projectPay rows; GetProjectPays returns these lists.
    /// </summary>
    private Dictionary<int, List<projectPay>> ResearchPayDic;
    private Dictionary<int, string> languageDic;
    private Dictionary<string, mgRating> mgRatingDic;
    private Dictionary<GoodsAddInfo, GoodsAddData> CurrGoodsDic;

    /// <summary>
    /// Replaced as a whole by LoadSystemData; it stays an empty GData when the save text is too
    /// short.
    /// </summary>
    public GData _gdata;
    private bool mIsDataInited;
    /// <summary>
    /// Seconds since the last autosave; Update resets it to 0 after each save.
    /// </summary>
    private float timer;
    /// <summary>
    /// Set only by InitIsOver; until then Update and OnApplicationQuit do not save.
    /// </summary>
    private bool is_save;
    /// <summary>
    /// Path of gdata.txt under the persistent data folder; SaveData writes it and LoadSystemData
    /// reads it first.
    /// </summary>
    private string mSysPath;
    /// <summary>
    /// Read from SaveLocal "roleid"; an empty value sends LoadSystemData down the new-player path
    /// with a fresh GUID.
    /// </summary>
    private string RoleId;
    public bool isNew;
    public bool haveError;
    /// <summary>
    /// True only while SaveData runs; Update skips its timer while it is set.
    /// </summary>
    private bool is_saving;
    public SystemConfigData ConfigData;
    public float CurrStudentSpeed;
    /// <summary>
    /// Autosave interval in seconds, set to 3 by InitSaveTime.
    /// </summary>
    private float currSaveTime;
    public bool isOld;

    /// <summary>
    /// LoadSystemData sets the number of loading steps; the OnProgress handlers raise
    /// CurrDataLstNum toward it.
    /// </summary>
    public int TotalDataLstNum { get; set; }
    public int CurrDataLstNum { get; set; }


    /// <summary>
    /// Reads the stored roleid and loads each config table, waits one frame, then hands over to
    /// InitDataOver.
    /// </summary>
    public IEnumerator Init()
    {
        mSysPath = Application.persistentDataPath + "/gdata.txt";
        RoleId = SaveLocal.Get("roleid");
        _FDdrones = GameConfigDataBase.LoadTable<FDdrones>();
        _FDstudent = GameConfigDataBase.LoadTable<FDstudent>();
        _itemPay = GameConfigDataBase.LoadTable<itemPay>();
        _itemPro = GameConfigDataBase.LoadTable<itemPro>();
        _projectPay = GameConfigDataBase.LoadTable<projectPay>();
        _projectPro = GameConfigDataBase.LoadTable<projectPro>();
        _teacher = GameConfigDataBase.LoadTable<teacher>();
        _quest = GameConfigDataBase.LoadTable<quest>();
        _language = GameConfigDataBase.LoadTable<language>();
        _mgRating = GameConfigDataBase.LoadTable<mgRating>();
        _mgBallLevel = GameConfigDataBase.LoadTable<mgBallLevel>();
        _mgBallSpell = GameConfigDataBase.LoadTable<mgBallSpell>();
        _gameEvent = GameConfigDataBase.LoadTable<gameEvent>();
        _floor = GameConfigDataBase.LoadTable<floor>();
        _babayy = GameConfigDataBase.LoadTable<babayy>();
        _recruitTeacher = GameConfigDataBase.LoadTable<recruitTeacher>();
        _playerLevel = GameConfigDataBase.LoadTable<playerLevel>();
        _talkNote = GameConfigDataBase.LoadTable<talkNote>();
        _goodsShop = GameConfigDataBase.LoadTable<goodsShop>();
        _mgBallReward = GameConfigDataBase.LoadTable<mgBallReward>();
        _goodsPro = GameConfigDataBase.LoadTable<goodsPro>();
        _incomeRewards = GameConfigDataBase.LoadTable<incomeRewards>();
        _achievements = GameConfigDataBase.LoadTable<achievements>();
        _acrewbox = GameConfigDataBase.LoadTable<acrewbox>();
        yield return null;
        // InitDataOver runs at once up to its only yield, its last line, so every dictionary is
        // built and LoadSystemData has started before LoadingUI is told to go.
        StartCoroutine(InitDataOver());
        LoadingUI_UICtrl.Instance.Go();
    }

    /// <summary>
    /// 语言表里的文本
    /// </summary>
    public string GetLanguage(int id)
    {
        // languageDic holds only the en column; an id missing from the language table throws
        // KeyNotFoundException.
        return languageDic[id];
    }

    /// <summary>
    /// 数据初始化完成之后
    /// </summary>
    /// <returns></returns>
    public IEnumerator InitDataOver()
    {
        //赋值 没有就默认
        buildMaxCount = new Dictionary<int, int>();
        FloorMaxLv = new Dictionary<int, int>();
        ClassroomMaxCount = new Dictionary<string, int>();
        ClassroomMaxLv = new Dictionary<string, int>();
        MaxStarEachFloor = new Dictionary<int, int>();

        itemDict = new Dictionary<ItemKey, itemPay>();
        itemTypeDic = new Dictionary<int, Dictionary<int, List<itemPay>>>();
        teacherTypeDic = new Dictionary<string, Dictionary<int, List<teacher>>>();
        teacherDic = new Dictionary<string, List<teacher>>();
        fDdronesDic = new Dictionary<int, List<FDdrones>>();
        fDstudentDic = new Dictionary<int, List<FDstudent>>();
        ResearchDataDic = new Dictionary<string, projectPro>();
        ResearchPayDic = new Dictionary<int, List<projectPay>>();
        languageDic = new Dictionary<int, string>();
        mgRatingDic = new Dictionary<string, mgRating>();
        CurrGoodsDic = new Dictionary<GoodsAddInfo, GoodsAddData>();
        goodsShopDic = new Dictionary<int, goodsShop>();
        skinLst = new List<goodsShop>();
        // Both lists start with a null at index 0, so the first real row sits at index 1 and Count
        // is one more than the number of rows.
        skinLst.Add(null);
        FragmentsLst = new List<goodsShop>();
        FragmentsLst.Add(null);
        AchievementsDic = new Dictionary<int, List<achievements>>();
        CurrAchievementsDic = new Dictionary<int, achievements>();
        AcrewboxDic = new Dictionary<int, List<acrewbox>>();

        TalkDic = new Dictionary<string, List<talkNote>>();
        talkStringBuilder = new StringBuilder();

        foreach (goodsPro p in _goodsPro)
        {
            // The goods type and GoodsNeedValue times 10000000 form the key. lifeTime is kept as
            // read, and targetDamage and FixProf are divided by 100, e.g. 25 becomes 0.25. Rows
            // with equal keys overwrite each other, the last one kept.
            CurrGoodsDic[new GoodsAddInfo(p.GoodsType, p.GoodsNeedValue * 10000000)] = new GoodsAddData(p.lifeTime, p.targetDamage * 0.01f, p.FixProf * 0.01f);
        }
        // Goods are indexed by goodsID; a duplicate ID keeps the last row in the dictionary, but
        // both rows still go into one of the lists.
        foreach (goodsShop gs in _goodsShop)
        {
            goodsShopDic[gs.goodsID] = gs;
            // Every row whose type is not the skin type lands in FragmentsLst.
            if (gs.goodsType == (int)ItemType.type_Skin)
                skinLst.Add(gs);
            else FragmentsLst.Add(gs);
        }
        foreach (achievements achv in _achievements)
        {
            // Achievement rows are grouped by acType in table order; the list index becomes the
            // level index used by GetCurrAchievement.
            if (AchievementsDic.ContainsKey(achv.acType))
                AchievementsDic[achv.acType].Add(achv);
            else AchievementsDic[achv.acType] = new List<achievements>() { { achv } };
        }
        // Reward box rows are grouped by boxID, keeping table order within each box.
        foreach (acrewbox acw in _acrewbox)
        {
            if (AcrewboxDic.ContainsKey(acw.boxID))
                AcrewboxDic[acw.boxID].Add(acw);
            else AcrewboxDic[acw.boxID] = new List<acrewbox>() { { acw } };
        }

        foreach (talkNote _Talk in _talkNote)
        {
            // Talk rows are grouped by beginTrigger, keeping their table order inside each group.
            if (TalkDic.ContainsKey(_Talk.beginTrigger))
                TalkDic[_Talk.beginTrigger].Add(_Talk);
            else
                TalkDic.Add(_Talk.beginTrigger, new List<talkNote>() { { _Talk } });
        }

        foreach (floor f in _floor)
        {
            foreach (building buildTmp in f.building)
            {
                // Add throws ArgumentException if the same buildID appears twice, even across
                // different floors.
                buildMaxCount.Add(buildTmp.buildID, buildTmp.countLimit);
            }
            // Only the first row for a floorID sets its teacher star limit; later rows with that
            // floorID are ignored.
            if (!MaxStarEachFloor.ContainsKey(f.floorID))
                MaxStarEachFloor.Add(f.floorID, f.teacherStarLimit);
        }

        // The loading view is shown while the remaining lookups are built.
        UI_manager.Instance.ShowUIView("LoadingUI");

        // 将经济数据转换为Dictionary缓存
        foreach (itemPay ip in _itemPay)
        {
            // 设置Dictionary
            itemDict.Add(new ItemKey() {
                type = ip.itemType,
                id = ip.itemID
            }, ip);
            // 楼层和教室最大等级
            if (!FloorMaxLv.ContainsKey(ip.floorID))
                FloorMaxLv.Add(ip.floorID, ip.LvLimit);
            // The leading "" makes each + join text, e.g. floor 1, room 2, type 3, id 4 gives
            // "1234"; Add throws if two rows produce the same key.
            ClassroomMaxCount.Add("" + ip.floorID + ip.roomID + ip.itemType + ip.itemID, ip.countLimit);
            ClassroomMaxLv.Add("" + ip.floorID + ip.roomID + ip.itemType + ip.itemID, ip.LvLimit);
        }
        foreach (itemPay ip in _itemPay)
        {
            // 新建关键字 floor id
            int floorid = ip.floorID;
            // A second pass groups the same rows by floor and then by item type, keeping table
            // order.
            if (!itemTypeDic.ContainsKey(floorid))
                itemTypeDic.Add(floorid, new Dictionary<int, List<itemPay>>());
            // 新建关键字 type
            int type = ip.itemType;
            if (!itemTypeDic[floorid].ContainsKey(type))
                itemTypeDic[floorid].Add(type, new List<itemPay>());
            // 添加对象
            itemTypeDic[floorid][type].Add(ip);
        }
        foreach (teacher t in _teacher)
        {
            // floorID and classID are ints, so + adds them before the string is made: floor 1
            // room 2 and floor 2 room 1 share the key "3".
            string roomEconomyMaxKey = t.floorID + t.classID + "";
            // 新建最大值
            if (teacherTypeDic.ContainsKey(roomEconomyMaxKey))
            {
                // Inside one room key, teachers are grouped again by maxEconomyLv.
                if (!teacherTypeDic[roomEconomyMaxKey].ContainsKey(t.maxEconomyLv))
                    teacherTypeDic[roomEconomyMaxKey].Add(t.maxEconomyLv, new List<teacher>());
            }
            else
            {
                teacherTypeDic.Add(roomEconomyMaxKey, new Dictionary<int, List<teacher>>());
                teacherTypeDic[roomEconomyMaxKey].Add(t.maxEconomyLv, new List<teacher>());
            }
            // 加入对象
            teacherTypeDic[roomEconomyMaxKey][t.maxEconomyLv].Add(t);
        }
        foreach (teacher t in _teacher)
        {
            // 新建关键字 floor id
            string teacherKey = "" + t.floorID + t.classID + t.teacherLevel;
            // Unlike the teacherTypeDic key, this one starts with "", so the three numbers are
            // joined as text rather than added.
            if (!teacherDic.ContainsKey(teacherKey))
                teacherDic.Add(teacherKey, new List<teacher>());
            // 添加对象
            teacherDic[teacherKey].Add(t);
        }
        // Drone rows and, below, student rows are grouped by floorID in table order.
        foreach (FDdrones fDdrones in _FDdrones)
        {
            // 新建关键字 floor id roomid
            if (!fDdronesDic.ContainsKey(fDdrones.floorID))
                fDdronesDic.Add(fDdrones.floorID, new List<FDdrones>());
            // 添加对象
            fDdronesDic[fDdrones.floorID].Add(fDdrones);
        }
        foreach (FDstudent fDstudent in _FDstudent)
        {
            // 新建关键字 floor id
            if (!fDstudentDic.ContainsKey(fDstudent.floorID))
                fDstudentDic.Add(fDstudent.floorID, new List<FDstudent>());
            // 添加对象
            fDstudentDic[fDstudent.floorID].Add(fDstudent);
        }
        foreach (projectPro proData in _projectPro)
        {
            var key = proData.projectNameNote;
            // The first projectPro row for each projectNameNote is kept; later rows with the same
            // name are skipped.
            if (!ResearchDataDic.ContainsKey(key))
            {
                ResearchDataDic.Add(key, proData);
            }
        }
        //研究所数据
        foreach (projectPay payRow in _projectPay)
        {
            int payUid = payRow.payID;
            // projectPay rows are grouped by payID in table order.
            if (!ResearchPayDic.ContainsKey(payUid))
            {
                ResearchPayDic.Add(payUid, new List<projectPay>());
            }
            ResearchPayDic[payUid].Add(payRow);
        }
        // 多国语言对应
        foreach (language _lang in _language)
        {
            // Add throws on a repeated id, and only the en text is stored.
            languageDic.Add(_lang.id, _lang.en);
        }
        foreach (mgRating _rating in _mgRating)
        {
            // Key is modeType then roleType as text, e.g. 1 and 2 give "12"; a later row with the
            // same key replaces the earlier one.
            mgRatingDic[_rating.modeType + "" + _rating.roleType] = _rating;
        }
        // Save loading starts only after every dictionary exists, because RefreshMoneyAdd in it
        // reads itemDict.
        StartCoroutine(LoadSystemData());
        yield return null;
    }

    /// <summary>
    /// 读取本地数据、创建新存档
    /// </summary>
    /// <returns></returns>
    public IEnumerator LoadSystemData()
    {
        // A fresh empty GData is in place before any read, so _gdata is not null even when loading
        // stops early.
        _gdata = new GData();

        //判断 _gdata是否已经初始化
        if (!mIsDataInited)
        {
            string dataText = string.Empty;

            // A stored roleid means a returning player; no roleid means a new game.
            if (!RoleId.IsNilOrEmpty())
            {
                SaveLocal.Save("roleid", RoleId);
                SaveLocal.Save(KeyConstant.LocalSave_First, "0");
                isNew = false;
                WWW w = null;
                // The save under the persistent path is preferred; without it, data.txt from
                // StreamingAssets is read instead.
                if (File.Exists(mSysPath))
                    w = new WWW("file:///" + mSysPath);
                else w = new WWW(StreamingAssetsLoad.GetLocalPath() + "data.txt");

                Debug.LogWarning("读取data.txt");
                // Yielding the WWW waits until the file has been read.
                yield return w;
                _gdata = new GData();
                dataText = w.text;
                w.Dispose();
            }
            else
            {
                isNew = true;
                // The new GUID is kept in memory; SaveData writes it to SaveLocal at the first
                // save.
                RoleId = Guid.NewGuid().ToString();
                SaveLocal.Save(KeyConstant.LocalSave_First, "0");
                // A new game starts from SystemData.txt in StreamingAssets.
                WWW w = new WWW(StreamingAssetsLoad.GetLocalPath() + "SystemData.txt");
                yield return w;
                dataText = w.text;
                w.Dispose();
            }
            // Text shorter than 30 characters, a save or the new-game data, is treated as a
            // failed read: an error box is shown and loading stops, leaving _gdata as an empty
            // GData.
            if (dataText.Length < 30)
            {
                ShowMsgBoxTran.Show(KeyConstant.System_Initialize_Fail);
                yield break;
            }
            if (!string.IsNullOrEmpty(dataText))
            {
                // The text is decrypted with AESCrypt and then deserialized by Json.NET into
                // GData.
                _gdata = JsonConvert.DeserializeObject<GData>(AESCrypt.Decrypt(dataText));
                if (_gdata != null)
                {
                    // Total steps are 3, plus one for each map with CurrFloor above 0, plus one
                    // for the map view; e.g. two unlocked floors give 6.
                    this.CurrDataLstNum = 0;
                    //  3 个任务要加载 任务/地图显示/静态数据
                    this.TotalDataLstNum = 3;
                    foreach (DMap map in _gdata.map)
                    {
                        if (map.CurrFloor > 0)
                            this.TotalDataLstNum += 1;
                    }
                    //地图一定显示 + 1
                    this.TotalDataLstNum += 1;

                    // eBaseBirthNoQuest counts one loading step, and eAllFloorAttr triggers the
                    // offline reward check.
                    EventMgr.Instance.AddListener(GameEvent.eBaseBirthNoQuest, OnProgress);
                    EventMgr.Instance.AddListener(GameEvent.eAllFloorAttr, ShowOffline);

                    // 加载buff
                    new BuffHandler().LoadBuffData();

                    StartCoroutine(BinaryBreakTest());
                    EventMgr.Instance.AddListener(GameEvent.eCreateMap, OnProgress);
                    // Each unlocked floor listens on eReadlyQuest with its map index appended, and
                    // the int payload goes to OnProgress(int) as that index.
                    for (int i = 0; i < _gdata.map.Length; i++)
                    {
                        if (_gdata.map[i].CurrFloor > 0)
                        {
                            if (i == 0)
                                EventMgr.Instance.AddListener<int>(GameEvent.eReadlyQuest + i, OnProgress);
                            else EventMgr.Instance.AddListener<int>(GameEvent.eReadlyQuest + i, OnProgress);
                        }
                    }
                    // With a current layer above 0, that layer's indexed event gets one more
                    // handler, and the bare eReadlyQuest name is counted by the string overload.
                    if (_gdata.CurMapLayer > 0)
                    {
                        EventMgr.Instance.AddListener<int>(GameEvent.eReadlyQuest + _gdata.CurMapLayer, OnProgress);
                        EventMgr.Instance.AddListener(GameEvent.eReadlyQuest, OnProgress);
                    }

                    AllFloorAddSystem.AddAllFloorInit();

                    // Offline gold uses the CurrSecRevenue stored in the save, because
                    // RefreshMoneyAdd runs only later in both branches.
                    CalcOfflineSimple();
                    CalcOfflineGold();
                    EventMgr.Instance.Emit(GameEvent.eStudentChangeClassRoom, null);
                    if (isNew)
                    {
                        _gdata.CurrPlayerLevel = 0;
                        _gdata.CurrBallonSurplusTime = TurntableUI_UICtrl.FreeTimes;
                        // A new game starts with 500 money, player level 0 and the full free
                        // turntable count.
                        _gdata.Money = 500;
                        UI_manager.Instance.CloseAllPanel();
                        //每日3点半刷新

                        if (_gdata.PowerIndex <= 0)
                        {
                            // A PowerIndex of 0 or less is treated as unset: it becomes 1 and the
                            // power gain is set to 10.
                            _gdata.PowerIndex = 1;
                            _gdata.CurrGetPower = 10;
                        }
                        else
                        {
                            // 126,000,000,000 ticks is 3 hours 30 minutes after midnight.
                            DateTime lastRefreshTime = DateTime.Now.Date.AddTicks(126000000000);
                            // Before 03:30 local time, the latest refresh point is yesterday's
                            // 03:30 rather than today's.
                            if (DateTime.Now.Hour < 3 || (DateTime.Now.Hour == 3 && DateTime.Now.Minute < 30))
                            {
                                lastRefreshTime = lastRefreshTime.AddDays(-1);
                            }
                            TimeSpan refreshSpan = new TimeSpan(lastRefreshTime.Ticks);
                            TimeSpan nowSpan = new TimeSpan(DateMgr.GetInstance().GetServiceTime("yyyy-MM-dd HH:mm:ss").Ticks);
                            // Duration makes the gap absolute, and Days > 0 needs at least 24
                            // hours between server time and the latest local 03:30; e.g. both
                            // clocks at 10:00 on the same day give 6 h 30 min and no reset.
                            TimeSpan sinceRefresh = nowSpan.Subtract(refreshSpan).Duration();
                            if (sinceRefresh.Days > 0)
                            {
                                _gdata.CurrGetPower = 10;
                            }
                        }

                        RefreshMoneyAdd();
                        UI_manager.Instance.ShowUIView<FatherUI_UICtrl>();
                        // The date is packed as year*10000 + month*100 + day into one int, and the
                        // next launch compares against it.
                        LocalStorageMgr.Save_Int_AB(LocalStorageMgr.Previously_LoginTime, DateMgr.getYear() * 10000 + DateMgr.getMonth() * 100 + DateMgr.getDay());
                        LocalStorageMgr.Save_Int_AB(LocalStorageMgr.Previously_LoginWeek, DateMgr.getWeek());
                        // New players finish loading one frame later than returning players.
                        StartCoroutine(IE_InitIsOverNextFrame());
                    }
                    else
                    {
                        int todayDate = DateMgr.getYear() * 10000 + DateMgr.getMonth() * 100 + DateMgr.getDay();
                        int lastLoginDate = LocalStorageMgr.Get_Int_AB(LocalStorageMgr.Previously_LoginTime);
                        // Level, turntable count and possibly power reset only on the first launch
                        // of a new calendar day.
                        if (todayDate != lastLoginDate)
                        {
                            _gdata.CurrPlayerLevel = 0;
                            _gdata.CurrBallonSurplusTime = TurntableUI_UICtrl.FreeTimes;
                            //每日3点半刷新
                            DateTime lastRefreshTime = DateTime.Now.Date.AddTicks(126000000000);
                            if (DateTime.Now.Hour < 3 || (DateTime.Now.Hour == 3 && DateTime.Now.Minute < 30))
                            {
                                lastRefreshTime = lastRefreshTime.AddDays(-1);
                            }
                            TimeSpan refreshSpan = new TimeSpan(lastRefreshTime.Ticks);
                            TimeSpan nowSpan = new TimeSpan(DateMgr.GetInstance().GetServiceTime("yyyy-MM-dd HH:mm:ss").Ticks);
                            TimeSpan sinceRefresh = nowSpan.Subtract(refreshSpan).Duration();
                            if (sinceRefresh.Days > 0)
                            {
                                _gdata.CurrGetPower = 10;
                            }
                            // A change of week only updates the stored week number; nothing else
                            // is reset here.
                            if (DateMgr.getWeek() != LocalStorageMgr.Get_Int_AB(LocalStorageMgr.Previously_LoginWeek))
                            {
                                LocalStorageMgr.Save_Int_AB(LocalStorageMgr.Previously_LoginWeek, DateMgr.getWeek());
                            }
                        }
                        if (_gdata.PowerIndex <= 0)
                        {
                            _gdata.PowerIndex = 1;
                            _gdata.CurrGetPower = 10;
                        }
                        RefreshMoneyAdd();
                        InitIsOver();
                        LocalStorageMgr.Save_Int_AB(LocalStorageMgr.Previously_LoginTime, DateMgr.getYear() * 10000 + DateMgr.getMonth() * 100 + DateMgr.getDay());
                        // The current map's drone charging time restarts from 0 on each returning
                        // launch.
                        this._gdata.getCurMap().CurrDroneChargingTime = 0;
                        isOld = true;
                        PowerMgr.GetInstance().CalPowerTime();
                    }


                }
            }
        }
        yield return null;
    }

    /// <summary>
    /// 获取roleId 
    /// </summary>
    /// <returns></returns>
    public string GetRoleID()
    {
        return RoleId;
    }
    /// <summary>
    /// 获取项目类型列表项目数据
    /// </summary>
    /// <param name="payID"></param>
    /// <returns></returns>
    public List<projectPay> GetProjectPays(int payID)
    {
        // Throws KeyNotFoundException for an unknown payID; the returned list is the one stored in
        // ResearchPayDic, so changes to it affect later calls.
        return ResearchPayDic[payID];
    }
    /// <summary>
    /// 放在提示框一次
    /// </summary>
    /// <param name="_key"></param>
    /// <param name="_tran"></param>
    private void ShowMsgBox(string _key, Transform _tran, bool isPrent)
    {
        ShowMsgBoxTran.Show(_key);
    }
    #region 时间重置
    /// <summary>
    /// 初始化保存时间
    /// </summary>
    public void InitSaveTime()
    {
        currSaveTime = 3.0f;
    }
    /// <summary>
    /// 教室项目，读取地图数据
    /// </summary>
    /// <param name="path"></param>
    public MapCreator GetMapCreator(string path)
    {
        // GameObject.Find matches only active objects, and a missing path leaves nothing to call
        // GetComponent on.
        return GameObject.Find(path).GetComponent<MapCreator>();
    }
    /// <summary>
    /// 更新建筑等级
    /// </summary>
    /// <returns></returns>
    private IEnumerator UpdateBuildLvCon(MapCreator map)
    {
        yield return new WaitForSeconds(0.2f);
    }
    /// <summary>
    /// 显示绿框
    /// </summary>
    /// <returns></returns>
    private IEnumerator ShowGreenEffCon(MapCreator map)
    {
        yield return null;
        // After one frame, turns on both check effects for one cell per frame.
        for (int i = 0; i < map.MapCells.Count; i++)
        {
            map.MapCells[i].EffCheckPrefab.SetActiveEx(true);
            map.MapCells[i].EffCheck.SetActiveEx(true);
            yield return new WaitForEndOfFrame();
        }
    }
    /// <summary>
    /// 更新建筑等级
    /// </summary>
    /// <returns></returns>
    public IEnumerator UpdateBuildLv(int floor, int classroom)
    {
        yield return null;
        // FindObjectsOfTypeAll also returns MapCreators on inactive objects.
        MapCreator[] _map = Resources.FindObjectsOfTypeAll<MapCreator>();
        for (int i = 0; i < _map.Length; i++)
        {
            // The object named First_floor_BaseClassroom is skipped. Maps with Fid at or below
            // floor and Rid at or below classroom either run UpdateBuildLvCon (type One) or
            // restart their Init (type Two).
            if (_map[i].gameObject.name != ("First_floor_BaseClassroom"))
            {
                if (_map[i].Fid <= floor)
                {
                    if (_map[i].CurrMapType == MapType.One && _map[i].Rid <= classroom)
                        StartCoroutine(UpdateBuildLvCon(_map[i]));
                    else if (_map[i].CurrMapType == MapType.Two && _map[i].Rid <= classroom)
                        StartCoroutine(_map[i].Init());
                }
            }
            // Waits one frame per map, so the work is spread over several frames.
            yield return null;
        }
        // The scene-change view opens only after every map has been visited.
        UI_manager.Instance.ShowUIView<ChangeSceneUI_UICtrl>();
    }
    #endregion

    /// <summary>
    /// 获取路径
    /// </summary>
    /// <returns></returns>
    public string GetSysPath()
    {
        return mSysPath;
    }

    /// <summary>
    /// 一项加载完成，进度加一
    /// </summary>
    private void OnProgress(string event_name, object udata)
    {
        // Each string event registered in LoadSystemData counts one loading step.
        CurrDataLstNum++;
    }

    /// <summary>
    /// 某一层的任务准备好了，进度加一；还没开始任务的楼层从它的第一个任务开始
    /// </summary>
    private void OnProgress(int floor)
    {
        // floor is an index into _gdata.map while quest floorID starts at 1, so index 0 matches
        // floorID 1. The first matching quest in table order is added only when the floor has no
        // active quests and no finished quests.
        DMap map = _gdata.map[floor];
        quest first = _quest.Find(q => q.floorID == floor + 1);
        if (first != null && map.questlst.Count == 0 && map.questOverlst.Count == 0)
            map.questlst.Add(new DQuest() { id = first.id });
        CurrDataLstNum++;
    }

    /// <summary>
    /// 显示离线收益
    /// </summary>
    private void ShowOffline(string event_name, object udata)
    {
        // 楼层属性就绪时离线金币还没算（AddAllFloorInit 之后才算），下一帧再看
        StartCoroutine(ShowOfflineCon());
    }

    private IEnumerator BinaryBreakTest()
    {
        yield break;
    }

    /// <summary>
    /// 新玩家：等一帧让新手引导先打开，然后加载完成
    /// </summary>
    private IEnumerator IE_InitIsOverNextFrame()
    {
        yield return null;
        InitIsOver();
    }

    /// <summary>
    /// 离线简单计算
    /// </summary>
    private void CalcOfflineSimple()
    {
        // 离线秒数：距上次保存的时间，最多 Assetsmgr.MaxTime
        TimeSpan away = new TimeSpan(DateMgr.GetInstance().GetServiceTime("yyyy-MM-dd HH:mm:ss").Ticks - _gdata.saveTime);
        // Offline seconds are server time now minus saveTime, capped at Assetsmgr.MaxTime; e.g. a
        // save made 2 hours ago gives 7200 unless MaxTime is lower.
        offlineTime = Math.Min(away.TotalSeconds, Assetsmgr.MaxTime);
    }

    /// <summary>
    /// 离线金币
    /// </summary>
    private void CalcOfflineGold()
    {
        // 存档里的每秒收入乘离线秒数
        Assetsmgr.Instance.OffGold = offlineTime * _gdata.CurrSecRevenue;
    }

    /// <summary>
    /// 老玩家加载完成
    /// </summary>
    private void InitIsOver()
    {
        // Loading is marked done and the main view is opened before autosave is switched on.
        LoadingUI_UICtrl.Instance.SetOver(true);
        UI_manager.Instance.ShowUIView<MainUI_UICtrl>();
        // 加载完成后开始定时保存
        is_save = true;
        InitSaveTime();
    }

    /// <summary>
    /// 刷新每秒、每分钟收入
    /// </summary>
    public void RefreshMoneyAdd()
    {
        double gold = 0;
        foreach (DMap map in _gdata.map)
        {
            // Floors with CurrFloor of 0 or less add no income.
            if (map.CurrFloor <= 0)
                continue;
            foreach (DClassRoom room in map.roomList.Values)
            {
                // Each built item makes its itemPay gold per level every second.
                foreach (DItem item in room.buildItemList.Values)
                    gold += itemDict[new ItemKey() { type = item.itemType, id = item.itemID }].npcMakeGold * item.level;
                gold += room.teacherAddGold + room.ExtraGold + room.ProAddGold;
            }
        }
        // E.g. 100 gold from rooms, PreRevenue 0.2 and SkinRevenue 0.3 with double revenue on give
        // 100 * 1.5 * 2 = 300 per second and 18000 per minute.
        _gdata.CurrSecRevenue = gold * (1 + _gdata.PreRevenue + _gdata.SkinRevenue) * (_gdata.isDoubleRevenue ? 2 : 1);
        _gdata.CurrminRevenue = _gdata.CurrSecRevenue * 60;
    }

    /// <summary>
    /// 气球小游戏攻击、技能某一级的数值和升级花费（mgBallSpell 的 id 就是等级），没有这一级返回 null
    /// </summary>
    public mgBallSpell GetBallSpell(int level)
    {
        return _mgBallSpell.Find(s => s.id == level.ToString());
    }

    /// <summary>
    /// 任务表里 id 的任务
    /// </summary>
    public quest GetQuest(string id)
    {
        // Returns the first row with that id, or null.
        return _quest.Find(q => q.id == id);
    }

    /// <summary>
    /// 任务进度：当前楼层 questType 类的任务加 value（领取一次额外金币：AddQuestValue(1, 1)）。
    /// 做满 questReqCount 的任务付一次 questRew，记进 questOverlst，换成 nextQuest；
    /// 每个变了的任务发 UIEvent_UpdateTask（DQuest）给任务挂件
    /// </summary>
    public void AddQuestValue(int questType, int value, string itemID = null)
    {
        DMap map = _gdata.getCurMap();
        // The loop walks a copy because quests are moved between lists inside it; a nextQuest
        // added here is not advanced by this same call.
        foreach (DQuest dq in map.questlst.ToArray())
        {
            // && binds tighter than ||, so a quest is skipped when its type differs, or when it
            // names an item that is not itemID.
            quest q = GetQuest(dq.id);
            // 指明了物品(PointingItemID)的任务只算那件物品
            if (q.questType != questType || !q.PointingItemID.IsNilOrEmpty() && q.PointingItemID != itemID)
                continue;
            dq.value += value;
            // E.g. questReqCount 5 and value 4 + 2 = 6 completes the quest; it moves to
            // questOverlst still holding 6.
            if (dq.value >= q.questReqCount)
            {
                map.questlst.Remove(dq);
                map.questOverlst.Add(dq);
                // The reward goes to Money only; MoneyAccumulate is not raised here.
                _gdata.Money += q.questRew;
                // A nextQuest of 0 or less ends the chain on this floor.
                if (q.nextQuest > 0)
                    map.questlst.Add(new DQuest() { id = q.nextQuest.ToString() });
            }
            // Also emitted for a quest that has just completed, after it moved to questOverlst.
            EventMgr.Instance.Emit("UIEvent_UpdateTask", dq);
        }
    }

    /// <summary>
    /// 离线秒数（CalcOfflineSimple 算出）
    /// </summary>
    private double offlineTime;

    /// <summary>
    /// 有离线金币就打开离线收益界面
    /// </summary>
    private IEnumerator ShowOfflineCon()
    {
        yield return null;
        if (Assetsmgr.Instance.GetOffLineGold() > 0)
            UI_manager.Instance.ShowUIView<OfflineRawardUI_UICtrl>();
    }

    /// <summary>
    /// 定时保存
    /// </summary>
    private void Update()
    {
        // Nothing is saved before InitIsOver sets is_save, or while a save is running.
        if (!is_save || is_saving)
            return;
        timer += Time.deltaTime;
        if (timer >= currSaveTime)
        {
            timer = 0;
            SaveData();
        }
    }

    /// <summary>
    /// 退出时保存
    /// </summary>
    private void OnApplicationQuit()
    {
        // On quit, the save is written only if loading had finished.
        if (is_save)
            SaveData();
    }

    /// <summary>
    /// 保存存档：记下新游戏加载时生成的 roleid，下次启动走老玩家读档
    /// </summary>
    private void SaveData()
    {
        is_saving = true;
        SaveLocal.Save("roleid", RoleId);
        // Server time in ticks is stored, and CalcOfflineSimple subtracts it on the next launch.
        _gdata.saveTime = DateMgr.GetInstance().GetServiceTime("yyyy-MM-dd HH:mm:ss").Ticks;
        // The data is serialized to JSON, encrypted with AESCrypt and overwrites the file
        // LoadSystemData reads first.
        File.WriteAllText(mSysPath, AESCrypt.Encrypt(JsonConvert.SerializeObject(_gdata)));
        is_saving = false;
    }

    /// <summary>
    /// 所有研究项目：公共的和每层楼的
    /// </summary>
    public List<DProjectPay> GetResearchPays()
    {
        // Common research comes first, then each map's research in map order.
        List<DProjectPay> pays = new List<DProjectPay>(_gdata.CommonResearchDic.Values);
        foreach (DMap map in _gdata.map)
            pays.AddRange(map.CurrResearchDic.Values);
        return pays;
    }

    /// <summary>
    /// 正在做的研究过 days 天；做完升一级，加成值算进它那层每个教室的项目经济
    /// </summary>
    public void AddResearchDays(DProjectPay pay, int days)
    {
        // Only research that is running advances.
        if (!pay.isDoing)
            return;
        // E.g. currTime 3, targetTime 5 and days 2 reach 5, so the project completes now.
        pay.currTime += days;
        if (pay.currTime < pay.targetTime)
            return;
        pay.isDoing = false;
        pay.Level++;
        // TypeIndex is a position in the _projectPro list, not an id.
        pay.AddValue = (float)(_projectPro[pay.TypeIndex].goldX * pay.GetIncreaseFactor());
        // Each room's ProAddGold is rebuilt from scratch as the sum of AddValue over all research
        // whose project floorID equals the room's floor, replacing the old value; e.g. 0.5 and 1.2
        // give 1.7.
        foreach (DMap map in _gdata.map)
        {
            foreach (DClassRoom room in map.roomList.Values)
            {
                double gold = 0;
                foreach (DProjectPay p in GetResearchPays())
                    if (_projectPro[p.TypeIndex].floorID == room.floor)
                        gold += p.AddValue;
                room.SetProAddGold(gold);
            }
        }
        RefreshMoneyAdd();
        EventMgr.Instance.Emit(GameEvent.eUpdateResearch, null);
    }

    /// <summary>
    /// 成就进度：1 累计赚的金币，2 建造/升级物品的次数（各楼层物品等级之和）
    /// </summary>
    public double GetAchievementValue(int acType)
    {
        // Any acType other than 1 counts item levels, not only type 2.
        if (acType == 1)
            return _gdata.MoneyAccumulate;
        int count = 0;
        foreach (DMap map in _gdata.map)
            foreach (DClassRoom room in map.roomList.Values)
                foreach (DItem item in room.buildItemList.Values)
                    count += item.level;
        return count;
    }

    /// <summary>
    /// 一类成就到了第几级(从 1 开始)：AchievementDataDic 记着这一类领过几级
    /// </summary>
    public int GetAchievementNum(int acType)
    {
        int got;
        // A missing type leaves got at 0, so the first level is 1.
        _gdata.AchievementDataDic.TryGetValue(acType, out got);
        return got + 1;
    }

    /// <summary>
    /// 一类成就当前这一级记进 CurrAchievementsDic；领完了停在最后一级
    /// </summary>
    public achievements GetCurrAchievement(int acType)
    {
        List<achievements> lst = AchievementsDic[acType];
        // E.g. 5 rows with 5 claimed gives num 6, and Math.Min(6, 5) - 1 = 4, the last row. An
        // acType not in the table throws KeyNotFoundException.
        return CurrAchievementsDic[acType] = lst[Math.Min(GetAchievementNum(acType), lst.Count) - 1];
    }

    /// <summary>
    /// 这一类成就当前这一级达成了还没领
    /// </summary>
    public bool CanGetAchievement(int acType)
    {
        // If every level is claimed, && stops before GetCurrAchievement, so CurrAchievementsDic
        // keeps its previous row.
        return GetAchievementNum(acType) <= AchievementsDic[acType].Count && GetAchievementValue(acType) >= GetCurrAchievement(acType).acCostCount;
    }

    //已经弹过提示的成就
    private HashSet<achievements> TipAchievements = new HashSet<achievements>();

    /// <summary>
    /// 达成还没领的成就数；新达成的弹一次成就提示，主界面刷新红点
    /// </summary>
    public int CheckAchievement()
    {
        int count = 0;
        foreach (int acType in AchievementsDic.Keys)
        {
            // When this returns true, it has just stored the current row in CurrAchievementsDic,
            // which the next lines read.
            if (!CanGetAchievement(acType))
                continue;
            count++;
            // The set holds row objects, so each row pops its tip at most once per run; already
            // tipped rows still count toward the total.
            if (TipAchievements.Add(CurrAchievementsDic[acType]))
            {
                UI_manager.Instance.ShowUIView<AchievementTipsUI_UICtrl>().SetData(CurrAchievementsDic[acType]);
                EventMgr.Instance.Emit("UIEvent_CheckShowCanGet", null);
            }
        }
        return count;
    }
}
