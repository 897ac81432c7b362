/*
 * NPC leaving state: sets the agent's target to its birth point on entry, then switches to Idle
 * once the agent reports arrival.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// 离开态
/// </summary>
public class NPCFSMLeave : PRIBEVAN.FSMState<BaseFSMManager>
{
    /// <summary>
    /// NPC目标点
    /// </summary>
    Transform TargetPos;

    float currStopTime;

    /// <summary>
    /// 走回出生点，到了就等待
    /// </summary>
    public override void OnEnter()
    {
        NPCCtrl npc = ((NPCFSMManager)Owner).CurrNPCCtrl;
        // Owner is cast to NPCFSMManager to reach the NPC it controls.
        npc.SetNav(npc.GetBirthPos());
    }

    public override void OnUpdate()
    {
        if (((NPCFSMManager)Owner).CurrNPCCtrl.IsArrived())
            Owner.ChangeState((sbyte)NPCFSMState.Idle);
    }

    /// <summary>
    /// 退出当前状态
    /// </summary>
    public override void OnLeave()
    {
        base.OnLeave();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
    }

}
