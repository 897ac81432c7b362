/// <summary>
/// 事件名；eReadlyQuest 后面接楼层号
/// </summary>
public static class GameEvent
{
    public const string eBaseBirthNoQuest = "eBaseBirthNoQuest";
    public const string eAllFloorAttr = "eAllFloorAttr";
    /// <summary>
    /// AllFloorAddSystem raises this once, after all floors are built, and follows it with
    /// eAllFloorAttr.
    /// </summary>
    public const string eCreateMap = "eCreateMap";
    /// <summary>
    /// Used with the zero-based floor index appended, such as eReadlyQuest0, so each floor has its
    /// own event name.
    /// </summary>
    public const string eReadlyQuest = "eReadlyQuest";
    public const string eStudentChangeClassRoom = "eStudentChangeClassRoom";
    public const string eUpdateResearch = "eUpdateResearch"; // 研究项目开始或做完
    public const string eAttackBoss = "eAttackBoss"; // 保安能否打 boss(bool)
    public const string eSubBoss = "eSubBoss"; // boss 离开
}
