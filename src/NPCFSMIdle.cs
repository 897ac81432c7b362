/*
 * NPC waiting state: counts frame time and switches to Walk after three seconds.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 等待态
/// </summary>
public class NPCFSMIdle : PRIBEVAN.FSMState<BaseFSMManager>
{

    #region 属性
    /// <summary>
    /// 当前状态计时器
    /// </summary>
    float CurrTime;

    /// <summary>
    /// 等待多久后出发
    /// </summary>
    const float IdleTime = 3f;

    #endregion

    public override void OnUpdate()
    {
        CurrTime += Time.deltaTime;
        if (CurrTime >= IdleTime)
            Owner.ChangeState((sbyte)NPCFSMState.Walk);
    }

    public override void OnLeave()
    {
        base.OnLeave();
        // The timer is reset on leave, so the next Idle waits the full three seconds.
        CurrTime = 0;
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
    }
}
