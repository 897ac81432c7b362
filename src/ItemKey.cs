/// <summary>
/// itemPay 的键：类型和编号
/// </summary>
public struct ItemKey
{
    public int type;
    public int id;
}
