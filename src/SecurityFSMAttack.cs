/*
 * Guard attack state: keeps the boss seen on entry and, after AttackOverTime seconds, ends the
 * attack and goes back to Patrol.
 */
using UnityEngine;

public class SecurityFSMAttack : SecurityFSMBase
{

    BossAi target;
    bool Go;
    float AttackWait;
    float AttackOverTime = 1f;
    bool AttackOver;

    public override void OnEnter()
    {
        // The boss is read once on entry and the wait timer restarts, so each attack lasts one
        // second.
        target = Owner.CurrRoleCtrl.CurrBoss;
        AttackWait = 0;
    }

    /// <summary>
    /// 打满 AttackOverTime 秒：boss 扣一次血，这次擦除叫来的攻击结束，回去巡逻
    /// </summary>
    public override void OnUpdate()
    {
        AttackWait += Time.deltaTime;
        if (AttackWait < AttackOverTime)
            return;
        // CanAttack is cleared first, so Patrol does not send the guard straight back to Run.
        Owner.CurrRoleCtrl.CanAttack = false;
        Owner.ChangeState(SecurityFSMState.Patrol);
        target.underAttackEnd();
    }

    #region Public Method
    /// <summary>
    /// 销毁
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
    }
    #endregion
}
