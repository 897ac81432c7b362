/*
 * NPC walking state: the first update sets the target to the floor's Reception, and later updates
 * switch to Talk when the agent arrives.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// 行走态
/// </summary>
public class NPCFSMWalk : PRIBEVAN.FSMState<BaseFSMManager>
{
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
    /// 走到本层接待处，到了就对话
    /// </summary>
    public override void OnUpdate()
    {
        NPCCtrl npc = ((NPCFSMManager)Owner).CurrNPCCtrl;
        // isRun marks that the target is already set, so SetNav is called once per visit to this
        // state.
        if (!isRun)
        {
            isRun = true;
            npc.SetNav(npc.GetReceptionPos());
        }
        else if (npc.IsArrived())
            Owner.ChangeState((sbyte)NPCFSMState.Talk);
    }

    public override void OnLeave()
    {
        // Clearing the flag makes the next Walk set its destination again.
        isRun = false;
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
    }
}
