/*
 * Wraps an FSM whose owner is this manager, giving states access to the guard through
 * CurrRoleCtrl. The constructor registers Idle, Patrol, Run and Attack and enters Idle at once,
 * and the guard calls OnUpdate every frame. SetData and GetData pass through to the FSM's shared
 * key-value store.
 */
using PRIBEVAN;
using UnityEngine;
/// <summary>
/// 保安AI管理器
/// </summary>
public class SecurityFSMManager
{
    PRIBEVAN.FSM<SecurityFSMManager> m_CurrFSM;

    public SecurityCtrl CurrRoleCtrl { get; private set; }

    public FSM<SecurityFSMManager> CurrFSM
    {
        get { return m_CurrFSM; }
    }

    public SecurityFSMState CurrRoleState { get
        {
            return (SecurityFSMState)m_CurrFSM.CurrStateIndex;
        }
    }

    public FSMState<SecurityFSMManager> CurrState { get
        {
            return CurrFSM.CurrState;
        } 
    }


    public void ChangeState(SecurityFSMState state)
    {
        m_CurrFSM.ChangeState((sbyte)state);
    }

    /// <summary>
    /// 使用异常颠覆的方式切态
    /// </summary>
    /// <param name="state"></param>
    public void ChangeStateBySpecial(SecurityFSMState state)
    {
        m_CurrFSM.ChangeStateBySpecial((sbyte)state);
    }

    /// <summary>
    /// 设置数据，前提是（前一个状态和后一个状态都需要使用到的变量才需要进行设置）
    /// </summary>
    /// <param name="key"></param>
    /// <param name="value"></param>
    public void SetData<TData>(string key, TData value)
    {
        // Values stored here go to the FSM's store, so one state can write what a later state
        // reads.
        CurrFSM.SetData(key, value);
    }

    /// <summary>
    /// 获取数据，使用的是key来获取value
    /// </summary>
    /// <typeparam name="TData">获取出来的类型</typeparam>
    /// <param name="key"></param>
    /// <returns></returns>
    public TData GetData<TData>(string key)
    {
        return CurrFSM.GetData<TData>(key);
    }
    /// <summary>
    /// 更新方法
    /// </summary>
    public void OnUpdate()
    {
        m_CurrFSM.OnUpdate();
    }

    /// <summary>
    /// 注册发呆、巡逻、跑动、攻击四个状态，从发呆开始
    /// </summary>
    public SecurityFSMManager(SecurityCtrl ctrl)
    {
        // The controller is set before any state is added or entered, because states read
        // Owner.CurrRoleCtrl.
        CurrRoleCtrl = ctrl;
        m_CurrFSM = new FSM<SecurityFSMManager>() { Owner = this };
        m_CurrFSM.AddState((sbyte)SecurityFSMState.Idle, new SecurityFSMIdle());
        m_CurrFSM.AddState((sbyte)SecurityFSMState.Patrol, new SecurityFSMPatrol());
        m_CurrFSM.AddState((sbyte)SecurityFSMState.Run, new SecurityFSMRun());
        m_CurrFSM.AddState((sbyte)SecurityFSMState.Attack, new SecurityFSMAttack());
        // Idle switches to Patrol on its first update.
        ChangeState(SecurityFSMState.Idle);
    }
}
