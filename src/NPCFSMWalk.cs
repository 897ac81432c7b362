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


    public override void OnDestroy()
    {
        base.OnDestroy();
    }
}
