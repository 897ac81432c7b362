using System;

/// <summary>
/// 存档：教室物品
/// </summary>
[Serializable]
public class DItem
{
    public int itemType; // itemPay 的类型
    public int itemID; // itemPay 的编号
    public int level; // 等级
}
