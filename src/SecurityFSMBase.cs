using UnityEngine;
using AIMeshMove;

/// <summary>
/// baby保安状态父类
/// </summary>
public class SecurityFSMBase : PRIBEVAN.FSMState<SecurityFSMManager>
{

    /// <summary>
    /// 当前状态对应的动画播放器
    /// </summary>
    protected Animation CurrRoleAnim;


    /// <summary>
    /// 进入当前状态
    /// </summary>
    public override void OnEnter()
    {
        base.OnEnter();
    }
  
    /// <summary>
    /// 自动调用
    /// </summary>
    public override void OnUpdate()
    {
        base.OnUpdate();
    }
    /// <summary>
    /// 离开当前状态
    /// </summary>
    public override void OnLeave()
    {
        base.OnLeave();
    }
    /// <summary>
    /// 子类销毁
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
    }
}
