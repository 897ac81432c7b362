using System;

/// <summary>
/// 存档：任务
/// </summary>
[Serializable]
public class DQuest
{
    public string id;  // 任务表 quest 的 id
    public int value;  // 当前进度
}
