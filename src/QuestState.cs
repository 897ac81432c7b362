/// <summary>
/// 任务状态
/// </summary>
public enum QuestState
{
}
