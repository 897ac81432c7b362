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
