using UnityEngine;

/// <summary>
/// 发呆
/// </summary>
public class SecurityFSMIdle : SecurityFSMBase
{
    /// <summary>
    /// 自动调用
    /// </summary>
    public override void OnUpdate()
    {
        base.OnUpdate();
        Owner.ChangeState(SecurityFSMState.Patrol);
    }
    /// <summary>
    /// 离开当前状态
    /// </summary>
    public override void OnLeave()
    {
        base.OnLeave();
    }
    /// <summary>
    /// 子类销毁
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
    }
}
