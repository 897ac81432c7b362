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

    /// <summary>
    /// 场景里的角色：开始时初始化并打开
    /// </summary>
    private void Start()
    {
        OnInit();
        OnOpen();
    }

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

    public Vector3 GetBirthPos()
    {
        return BirthPos;
    }

    /// <summary>
    /// 本层的接待处（角色在楼层视图里，和 Reception 同级）
    /// </summary>
    public Vector3 GetReceptionPos()
    {
        return transform.parent.Find("Reception").position;
    }

    /// <summary>
    /// 寻路到了目标点
    /// </summary>
    public bool IsArrived()
    {
        return CurrMeshAgent.remainingDistance < 0.1f;
    }
}
