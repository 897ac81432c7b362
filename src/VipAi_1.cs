/*
 * Second VIP controller with the same fields as VipAi. SetState writes the shared CurrState, and
 * ShowSelf reactivates the object and re-enables its agent. It has no Awake, so Nav holds only
 * what its public field was given.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using DG.Tweening;
using UnityEngine.SceneManagement;
using DG.Tweening.Plugins;
using UnityEngine.UI;
using TMPro;
using UnityEngine.AI;

public class VipAi_1 : AIBase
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


    public Vector3 GetPost()
    {
        return Selftransfrom.position;
    }


    public void SetState(int state)
    {
        CurrState = state;
    }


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
}
