/*
 * Guard patrol state: walks between the birth point and the floor's Reception, pausing StopTime
 * seconds at each end, and switches to Run when an attackable boss is present.
 */
using AIMeshMove;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// 巡逻态
/// </summary>
public class SecurityFSMPatrol : SecurityFSMBase
{

    #region 属性值
    /// <summary>
    /// 是否正在奔走
    /// </summary>
    bool isRun = false;

    /// <summary>
    /// 此次停留的时间
    /// </summary>
    float currStopTime;

    float RunTime;

    /// <summary>
    /// 每头停留的时间
    /// </summary>
    const float StopTime = 2f;
    #endregion

    /// <summary>
    /// 在出生点和接待处之间来回走，每到一头停 StopTime 秒；能打本层的 boss 时跑过去
    /// </summary>
    public override void OnUpdate()
    {
        SecurityCtrl guard = Owner.CurrRoleCtrl;
        // The boss check comes before everything else, so a guard in mid-walk turns to Run at
        // once.
        if (guard.CanAttack && guard.haveBoss)
        {
            Owner.ChangeState(SecurityFSMState.Run);
            return;
        }
        if (isRun)
        {
            // While walking, it only waits for arrival; the pause timer starts after that.
            isRun = !guard.IsArrived();
            return;
        }
        currStopTime += Time.deltaTime;
        if (currStopTime < StopTime)
            return;
        currStopTime = 0;
        isRun = true;
        // Within 0.1 of the birth point it heads to Reception; anywhere else, including Reception,
        // it heads back to the birth point.
        guard.SetNav(Vector3.Distance(guard.transform.position, guard.GetBirthPos()) < 0.1f ? guard.GetReceptionPos() : guard.GetBirthPos());
    }

    /// <summary>
    /// 退出当前状态
    /// </summary>
    public override void OnLeave()
    {
        base.OnLeave();
        // Resetting both values makes a returning guard pause again before its next walk.
        isRun = false;
        currStopTime = 0;
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
    }
}
