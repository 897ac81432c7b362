/*
 * Teacher NPC controller holding its own State, which SetState writes and FloorAi.CrazyTeacher
 * reads, plus timers and chase fields. Its Nav is a field separate from AIBase.Nav.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using DG.Tweening;
using UnityEngine.SceneManagement;
using DG.Tweening.Plugins;
using UnityEngine.UI;
using TMPro;
using UnityEngine.AI;

public class TeacherAi : AIBase
{
    /// <summary>
    /// Separate from AIBase.CurrState, so GetState on a teacher stays 0 whatever SetState sets.
    /// </summary>
    public int State = 0;

    private int Floor;

    //附身的学生，可自主控制
    Transform Selftransfrom;

    //动画
    Animator animator;

    //组件
    public NavMeshAgent Nav;
    //老师时间轴
    float time;

    //总时间
    float allTime;

    //存储教学时间
    float teachTime;

    public Teacher teacher;

    int actTimes;

    bool is_play_teacher;


    public void SetState(int state)
    {
        this.State = state;
    }


    //动画速度
    float AnimatorSpeed;

    float speed;

    Transform fire;

    GameObject fireEffect;

    CapsuleCollider selfcollider;

    public bool IsTarget = false;

    public float SeekTime = 0;//玩家追踪时间

    public bool is_seek = false;//玩家追踪

    int retrun_start_num = 0;//用来检测回到出生点次数

    float carzzy_time = 0f;
}
