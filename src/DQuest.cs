using System;

/// <summary>
/// 存档：任务
/// </summary>
[Serializable]
public class DQuest
{
}
