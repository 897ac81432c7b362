/// <summary>
/// 保安状态，值即状态机里的状态索引(sbyte)
/// </summary>
public enum SecurityFSMState : sbyte
{
    Idle,
    Patrol,
    Run,
    Attack
}
