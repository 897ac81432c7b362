using System;

/// <summary>
/// 存档：教室物品
/// </summary>
[Serializable]
public class DItem
{
}
