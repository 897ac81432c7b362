/// <summary>
/// 加成类型和门槛，作为字典的键
/// </summary>
public struct GoodsAddInfo
{
    /// <summary>
    /// As a dictionary key the struct compares both fields, so the same type with a different
    /// threshold is a different key.
    /// </summary>
    public int GoodsType;
    public double NeedValue;

    public GoodsAddInfo(int goodsType, double needValue)
    {
        GoodsType = goodsType;
        NeedValue = needValue;
    }
}
