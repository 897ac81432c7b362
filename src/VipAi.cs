/*
 * VIP NPC controller. Awake caches the transform and the NavMeshAgent, so FloorAi.AddVip can set a
 * destination right after spawning. SetState writes CurrState, and ShowSelf reactivates a hidden
 * VIP.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using DG.Tweening;
using UnityEngine.SceneManagement;
using DG.Tweening.Plugins;
using UnityEngine.UI;
using TMPro;
using UnityEngine.AI;

public class VipAi : AIBase
{
    int Floor;
    //附身的学生，可自主控制
    Transform Selftransfrom;

    //动画
    Animator animator;

    //学生时间轴
    float time;

    //总时间
    float allTime;

    Mesh mesh;
    Material[] materials;

    //已经学了几次
    int LearnTimes;

    //动作对应的时间
    int actTimes;

    public bool IsTarget = false;

    public float SeekTime = 0;//玩家追踪时间

    public bool is_seek = false;//玩家追踪

    int retrun_start_num = 0;//用来检测回到出生点次数

    /// <summary>
    /// Reads Selftransfrom, which Awake sets.
    /// </summary>
    public Vector3 GetPost()
    {
        return Selftransfrom.position;
    }

    public void SetState(int state)
    {
        CurrState = state;
    }

    /// <summary>
    /// Each step runs only when needed, so calling this on an active VIP with an enabled agent
    /// changes nothing.
    /// </summary>
    void ShowSelf()
    {

        if (!this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
        }
        if (!Nav.enabled)
        {

            Nav.enabled = true;
        }
    }

    /// <summary>
    /// 预制体上的寻路组件和自身位置
    /// </summary>
    void Awake()
    {
        // No Expression anchor is looked up here, so GetExpression on a VipAi returns null.
        Selftransfrom = transform;
        Nav = GetComponent<NavMeshAgent>();
    }
}
