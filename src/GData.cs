/*
 * Serializable save root that ConfigMgr deserializes from and writes back to gdata.txt. It holds
 * money, revenue, minigame levels, turntable state, buffs, achievements, research, skins and an
 * array of per-floor DMap records, with CurMapLayer selecting the current floor.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class GData
{
    public int CurrPlayerLevel;  // 记录当前的玩家等级
    public int CurrGetPower;//当先获得的武霸值
    public int PowerIndex;//领取武霸值的时间
    public int BigGoldIndex;//领取金币球的时间
    public int CurrGetPowerMax;//当先获得的武霸值
    public double Money;  // 记录当前的金钱
    /// <summary>
    /// AddResearchDays and GetAchievementValue read this; achievement type 1 compares against it.
    /// </summary>
    public double MoneyAccumulate;  // 玩家本次重生累积收入
    public int operationRevenueRequireIndex;  // 每次重生情况下运营收入要求
    public int BalloonFragment; // 气球碎片数量
    public int BalloonAttLevel; // 气球攻击(气球攻击、扫把攻击、棍棒攻击)
    public int BalloonSpAttLevel; // 气球技能攻击
    public int BalloonLevel;  // 记录气球等级
    public List<int> CurrGetBalloonReward;//玩家已领气球碎片礼包
    public int CurrAddGoldTime;//一分钟加钱次数
    public int CurrBallonSurplusTime;//转盘今天剩余次数
    /// <summary>
    /// Server time in ticks written by SaveData; CalcOfflineSimple subtracts it on the next load.
    /// </summary>
    public long saveTime;  // 记录离线的时间
    public int CurrSkin;//当前皮肤id
    public double SkinRevenue; // 记录当前的皮肤加成
    public bool isDoubleRevenue;//双倍收益开着
    public bool isCancelAD;//手动关广告
    public double PreRevenue;//加成系数
    /// <summary>
    /// Rewritten by RefreshMoneyAdd, and the saved value is what CalcOfflineGold multiplies before
    /// the refresh.
    /// </summary>
    public double CurrSecRevenue;//秒级
    public double CurrminRevenue;//分级
    public int CurrTurntablePrizeTime;
    public int CurrTurntablePrize;
    public int CurrTurntablePrizeGoods;
    public int CurMapLayer;
    public int MaxMapLayer;
    public int BalloonFragAdd;// 气球碎片加成
    public List<BuffData> buffDatas;
    public int isCanAddGold;//能否增加经济，用于先取名后买武将引导 0：能加 1：不能加
    public int VIPStudentCount;//一楼VIP的数量
    /// <summary>
    /// Maps achievement type to how many levels have been claimed.
    /// </summary>
    public Dictionary<int, int> AchievementDataDic;
    public int AchievementBoxID = 1;
    public Dictionary<int, DProjectPay> CommonResearchDic;
    public Dictionary<int, DSkinData> CurrSkinDic;
    public Dictionary<int, int> CurrAdSkinDic;
    public Dictionary<int, int> CurrFragmentsSkinDic;

    public Dictionary<string, bool> isOverDic;
    public DBoss boss;
    public double GetPreRevenue()
    {
        return PreRevenue;
    }

    public int GetAllVIP()
    {
        return getCurMap().GetVipCount();
    }

    public int GetCurrAchievementBoxId()
    {
        return this.AchievementBoxID;
    }

    public int GetCurrBallonSurplusTime()
    {
        return CurrBallonSurplusTime;
    }


    public int GetCurrTurntablePrize()
    {
        return CurrTurntablePrize;
    }
    public int GetCurrTurntablePrizeGoods()
    {
        return CurrTurntablePrizeGoods;
    }
    public int GetCurrTurntablePrizeTime()
    {
        return CurrTurntablePrizeTime;
    }
    /// <summary>
    /// Indexes map by CurMapLayer, so the layer must be a valid index from 0.
    /// </summary>
    public DMap getCurMap()
    {
        return this.map[CurMapLayer];
    }

    public int GetCurrBalloonFragment()
    {
        return BalloonFragment;
    }

    public int GetCurrBalloonAttLevel()
    {
        return BalloonAttLevel;
    }

    public int GetCurrBalloonSpAttLevel()
    {
        return BalloonSpAttLevel;
    }
    public int GetCurrBalloonLevel()
    {
        return BalloonLevel;
    }

    public double GetCurrMoney()
    {
        return Money;
    }
    public double GetAccuMoney()
    {
        return MoneyAccumulate;
    }
    public DMap[] map;
}
