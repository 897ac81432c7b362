/*
 * Student NPC controller. Awake caches the transform, the NavMeshAgent and the Expression anchor,
 * and FloorAi.Create needs these before it sets a destination. Update watches for arrival and then
 * shows the enter bubble once. SetState writes the shared CurrState, which FloorAi reads to pick
 * and to find crazy students.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using DG.Tweening;
using UnityEngine.SceneManagement;
using DG.Tweening.Plugins;
using UnityEngine.UI;
using TMPro;
using UnityEngine.AI;


public class StudentAi : AIBase
{

    int Floor;

    //附身的学生，可自主控制
    Transform Selftransfrom;

    public string itemanme;

    //动画
    Animator animator;
    //学生时间轴
    float time;

    //总时间
    public float allTime;
    //动作对应的时间
    float actTimes;

    float sleepTime;
    //是否可以加速饱腹
    bool Islearn;

    //数据
    DStudent Data;

    //存档时间
    float saveTime;


    //groud队列的位置
    int queueNum;

    //动画速度
    float AnimatorSpeed;

    Transform fire;

    GameObject fireEffect;

    CapsuleCollider selfcollider;

    public bool IsTarget = false;

    public float SeekTime = 0;//玩家追踪时间

    public bool is_seek = false;//玩家追踪


    int OldState;


    GameObject Ice;

    bool is_Ice;

    int retrun_start_num = 0;//用来检测回到出生点次数

    Mesh mesh;
    Material[] materials;
    BoxCollider CurrBox;
    float carzzy_time = 0f;

    /// <summary>
    /// Reads Selftransfrom, which Awake sets.
    /// </summary>
    public Vector3 GetPost()
    {
        return Selftransfrom.position;
    }

    /// <summary>
    /// Each step runs only when needed, so calling this on a visible student with a live agent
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
    /// 预制体上的寻路组件、自身位置和表情挂点
    /// </summary>
    void Awake()
    {
        Selftransfrom = transform;
        Nav = GetComponent<NavMeshAgent>();
        expression = transform.Find("Expression");
    }

    /// <summary>
    /// 走到接待处：停下，冒一个进校(enter)的气泡
    /// </summary>
    void Update()
    {
        // Returns while the student is walking or has no path; a path with remainingDistance 0
        // means it has arrived.
        if (!Nav.hasPath || Nav.remainingDistance > 0f)
            return;
        // Clearing the path makes hasPath false on the next frame, so the bubble shows once per
        // arrival, not every frame.
        Nav.ResetPath();
        ExpressionMgr.Instance.Show(this, "enter");
    }

    public void SetState(int state)
    {
        CurrState = state;
    }
}
