/// <summary>
/// NPC状态，值即状态机里的状态索引(sbyte)
/// </summary>
public enum NPCFSMState : sbyte
{
    Idle,
    Walk,
    Talk,
    Leave
}
