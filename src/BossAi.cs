/*
 * Boss NPC controller. Each call to underAttackEnd removes one hit from HitNum through DeleteHp,
 * and the hit that reaches zero makes the boss leave. Leaving clears the saved boss, tells the
 * parent FloorAi it has none, emits the removal and hide events and deactivates the object.
 * ShowSelf brings a hidden boss back by reactivating it and re-enabling its agent.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using DG.Tweening.Plugins;
using UnityEngine.UI;
using TMPro;
using UnityEngine.AI;


public partial class BossAi : AIBase
{

    int Floor;

    //动画
    Animator animator;

    //boss 数据
    DBoss data;

    public bool IsTarget = false;

    public float SeekTime = 0;//玩家追踪时间

    public bool is_seek = false;//玩家追踪

    float SkillTime;

    float SkillCdTime;

    List<MapCreator> buildList = new List<MapCreator>();

    List<StudentAi> AiList = new List<StudentAi>();

    int AttackNum = 0;

    public Transform HitPost;

    public void underAttackEnd()
    {

        DeleteHp(false);

       
    }

    public  int HitNum = 0;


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

    float hideTime = 0;//隐身时间

    float saveTime;

    private RoleCamera roleCamera;

    bool CanMove;

    int retrun_start_num = 0;//用来检测回到出生点次数

    /// <summary>
    /// 扣血
    /// </summary>
    void DeleteHp(bool isSkill)
    {
        // HitNum 是剩下的血；已经离开的 boss 不再扣
        if (HitNum <= 0)
            return;
        // Example: with HitNum 2, the first hit leaves 1 and re-shows the attack UI; the second
        // reaches 0 and the boss leaves; a third returns at the guard above.
        HitNum--;
        Debug.Log("boss 剩余血量: " + HitNum);
        if (HitNum == 0)
        {
            // 血扣完 boss 离开，存档里的 boss 清掉，保安不再追它，擦除收起
            ConfigMgr.Instance._gdata.boss = null;
            // Needs a FloorAi on a parent object; without one this line throws.
            GetComponentInParent<FloorAi>().have_boss = false;
            EventMgr.Instance.Emit(GameEvent.eSubBoss, this);
            EventMgr.Instance.Emit("UIEvent_HideAttack", null);
            gameObject.SetActive(false);
        }
        else
            // 还在：擦除重新可用
            EventMgr.Instance.Emit("UIEvent_ShowAttack", null);
    }
}
