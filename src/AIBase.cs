/*
 * Base for the NPC controllers. It holds the agent type, a state number, the expression anchor and
 * the NavMeshAgent that FloorAi uses. retrun_start is a virtual hook with no body here. CurrState
 * starts at 0, the calm state.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using DG.Tweening;
using UnityEngine.SceneManagement;
using DG.Tweening.Plugins;
using UnityEngine.UI;
using TMPro;
using UnityEngine.AI;

public class AIBase : MonoBehaviour
{
    public enum AIType
    {
        NorStudent,
        VIP,
        Teacher,
        Boss
    }

    public AIType CurrAIType;

    protected Transform expression;

    protected float Recoveryspeed;

    //当前状态
    protected int CurrState = 0;

    public int GetState()
    {
        return CurrState;
    }

    /// <summary>
    /// 表情气泡的挂点
    /// </summary>
    public Transform GetExpression()
    {
        return expression;
    }

    bool isTalk;

    public NavMeshAgent Nav;

    public virtual void retrun_start(bool isSpecial = false)
    {
    }
}
