/*
 * Builds the NPC state machine with the manager as owner and registers Idle, Walk, Talk and Leave
 * under their enum values.
 */
using UnityEngine;
using DG.Tweening;
using BehaviorDesigner.Runtime;

public partial class NPCFSMManager : BaseFSMManager
{
    /// <summary>
    /// 玩家角色控制器实体
    /// </summary>
    public NPCCtrl CurrNPCCtrl { get; set; }

    /// <summary>
    /// 切换态
    /// </summary>
    /// <param name="state"></param>
    public void ChangeState(NPCFSMState state)
    {
        base.ChangeState((sbyte)state);
    }

    /// <summary>
    /// 建状态机并注册四个状态
    /// </summary>
    public override void Init()
    {
        // CurrFSM must exist before ChangeState, so NPCCtrl calls Init before entering Idle.
        CurrFSM = new PRIBEVAN.FSM<BaseFSMManager>() { Owner = this };
        CurrFSM.AddState((sbyte)NPCFSMState.Idle, new NPCFSMIdle());
        CurrFSM.AddState((sbyte)NPCFSMState.Walk, new NPCFSMWalk());
        CurrFSM.AddState((sbyte)NPCFSMState.Talk, new NPCFSMTalk());
        CurrFSM.AddState((sbyte)NPCFSMState.Leave, new NPCFSMLeave());
    }
}
