using UnityEngine;

public class Assetsmgr : UnitySingleton<Assetsmgr>
{
    float startTime;
    double gold;
    /// <summary>
    /// 平均金币
    /// </summary>
    double avage_gold;
    /// <summary>
    /// 是否计算离线金币？
    /// </summary>
    bool is_calc = true;
    /// <summary>
    /// 计算楼层
    /// </summary>
    int floor = 1;

    float AddGoldTime;
    //离线金币的值
    public double OffGold;

    /// <summary>
    /// Fixed cap kept as a const, so it cannot change at runtime.
    /// </summary>
    public const int MaxTime = 7200;

    public override void Awake()
    {
        base.Awake();
    }

    /// <summary>
    /// 返回离线金币
    /// </summary>
    /// <returns></returns>
    public double GetOffLineGold()
    {
        // Returns OffGold as last assigned. Nothing is computed here.
        return OffGold;
    }

}
