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
    public void ChangeState(NPCFSMState nPCFSMState)
    {
        // The enum is narrowed to sbyte before it reaches the base state machine.
        base.ChangeState((sbyte)nPCFSMState);
    }
}
