/*
 * Guard chase state: follows the boss until within 0.1, then switches to Attack; if the boss is
 * gone it returns to Patrol.
 */
using UnityEngine;
using AIMeshMove;

/// <summary>
/// 跑到
/// </summary>
public class SecurityFSMRun : SecurityFSMBase
{
    /// <summary>
    /// 自动调用
    /// </summary>
    public override void OnUpdate()
    {
        base.OnUpdate();
        // SetNav runs every frame while chasing, so the target follows a moving boss.
        SecurityCtrl guard = Owner.CurrRoleCtrl;
        // boss 走了就回去巡逻；到了 boss 身边就打
        if (!guard.haveBoss)
            Owner.ChangeState(SecurityFSMState.Patrol);
        else if (Vector3.Distance(guard.transform.position, guard.CurrBoss.transform.position) < 0.1f)
            Owner.ChangeState(SecurityFSMState.Attack);
        else
            guard.SetNav(guard.CurrBoss.transform.position);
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
