/// <summary>
/// Holds one goods bonus: the constructor sets duration, damage and profit bonuses, and
/// AddGoodsData adds to AddData, which starts at zero.
/// </summary>
public class GoodsAddData
{
    public GoodsAddInfo GoodsType; //加成类型
    public int AddData; //加成大小
    public int LifeTime; //持续时间
    public float TargetDamage; //伤害加成
    public float FixProf; //收益加成

    public GoodsAddData(int lifeTime, float targetDamage, float fixProf)
    {
        LifeTime = lifeTime;
        TargetDamage = targetDamage;
        FixProf = fixProf;
    }

    public void AddGoodsData(int addData)
    {
        AddData += addData;
    }
}
