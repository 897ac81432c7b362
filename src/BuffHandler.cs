/*
 * Keeps the saved buff list and the double-revenue flag in step. Loading drops buffs whose time
 * has run out. Adding or removing a buff recomputes the flag as "any buff left" and asks ConfigMgr
 * to refresh income.
 */
using System.Collections.Generic;

/// <summary>
/// 读取存档里的 buff
/// </summary>
public class BuffHandler
{
    /// <summary>
    /// 看一次视频得到的 buff 时长（秒）
    /// </summary>
    public const int VideoBuffTime = 300;

    public void LoadBuffData()
    {
        GData gdata = ConfigMgr.Instance._gdata;
        // A save without the list gets an empty one, so the Find and Add calls in AddBuff do not
        // hit null.
        if (gdata.buffDatas == null)
            gdata.buffDatas = new List<BuffData>();
        // 用完的 buff 不再恢复
        gdata.buffDatas.RemoveAll(b => b.SurplusTime <= 0);
        // Here the flag is set directly, without the RefreshMoneyAdd call that AddBuff and
        // RemoveBuff make.
        gdata.isDoubleRevenue = gdata.buffDatas.Count > 0;
    }

    /// <summary>
    /// 加一个 buff；已经有同 key 的就加时间
    /// </summary>
    public static BuffData AddBuff(string key, string nameLanguage, string tips, float time)
    {
        GData gdata = ConfigMgr.Instance._gdata;
        // Keys stay unique, so a repeated key extends the same entry. For example, two 300-second
        // video buffs give SurplusTime 600 and TotalTime 600.
        BuffData data = gdata.buffDatas.Find(b => b.BuffKey == key);
        if (data == null)
        {
            // nameLanguage must be a numeric language-table id, or int.Parse throws.
            data = new BuffData() { BuffKey = key, BuffNameLanguage = nameLanguage, BuffName = ConfigMgr.Instance.GetLanguage(int.Parse(nameLanguage)), Tips = tips };
            gdata.buffDatas.Add(data);
        }
        data.SurplusTime += time;
        data.TotalTime += time;
        RefreshRevenue();
        return data;
    }

    /// <summary>
    /// buff 时间到，移除
    /// </summary>
    public static void RemoveBuff(BuffData data)
    {
        ConfigMgr.Instance._gdata.buffDatas.Remove(data);
        RefreshRevenue();
    }

    /// <summary>
    /// 有 buff 在跑收益翻倍，刷新每秒收入
    /// </summary>
    private static void RefreshRevenue()
    {
        // Any remaining buff, of any kind, turns double revenue on.
        ConfigMgr.Instance._gdata.isDoubleRevenue = ConfigMgr.Instance._gdata.buffDatas.Count > 0;
        ConfigMgr.Instance.RefreshMoneyAdd();
    }
}
