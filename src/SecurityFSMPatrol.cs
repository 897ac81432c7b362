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
    #endregion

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
