using System;

/// <summary>
/// Serializable so Unity can store it as a field of other serialized objects.
/// </summary>
[Serializable]
public class BuffData
{
    public string BuffKey; //buffkey
    public string BuffName; //道具名字
    public float SurplusTime; //剩余时间
    public float TotalTime; //总时间
    public string Tips; //文本
    public string BuffNameLanguage;
}
