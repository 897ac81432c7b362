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

    #endregion

    public override void OnLeave()
    {
        base.OnLeave();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
    }
}
