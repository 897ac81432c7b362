using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// 角色控制器基类
/// </summary>
public partial class RoleCtrl : MonoBehaviour
{
    /// <summary>
    /// 寻路组件
    /// </summary>
    public NavMeshAgent CurrMeshAgent;

    /// <summary>
    /// 动画组件
    /// </summary>
    public Animator CurrAnim;

    public virtual void OnInit()
    {
    }

    public virtual void OnOpen()
    {
    }

    public virtual void OnClose()
    {
    }

    protected virtual void OnBeforeDestroy()
    {
    }

    /// <summary>
    /// 开关寻路
    /// </summary>
    /// <param name="isEnable"></param>
    public void SetNavEnable(bool isEnable)
    {
        CurrMeshAgent.enabled = isEnable;
    }

    /// <summary>
    /// 设置寻路目标点
    /// </summary>
    /// <param name="pos"></param>
    public void SetNav(Vector3 pos)
    {
        // The agent must be enabled and on a NavMesh for SetDestination to work.
        CurrMeshAgent.SetDestination(pos);
    }

    public virtual void ShowSome()
    {
    }

    public virtual void HideSome()
    {
    }

    /// <summary>
    /// 回到出生点
    /// </summary>
    public virtual void BackToBirth()
    {
        CurrMeshAgent.Warp(BirthPos);
    }

    /// <summary>
    /// 出生点
    /// </summary>
    protected Vector3 BirthPos;
}
