/*
 * Guard controller: on init it builds a SecurityFSMManager and listens for boss events, and Update
 * drives the state machine each frame. eAttackBoss sets CanAttack from the payload and eSubBoss
 * clears the boss; patrol moves to Run only when CanAttack and haveBoss are both true.
 */
using UnityEngine;
using PRIBEVAN;

public class SecurityCtrl : RoleCtrl
{
    public BossAi CurrBoss { get;  set; }

    public bool haveBoss { get; set; }

    public bool CanAttack { get; set; }

    public  bool isOneTimes { get; set; }

    public void SetSecurityData(bool isOne)
    {
        isOneTimes = isOne;
    }

    private void AttackBoss(string name,object value)
    {
        // The payload must be a bool, or the cast throws.
        CanAttack = (bool)value;
    }
    private void SubBoss(string name, object value)
    {
        // Clearing haveBoss makes Run switch back to Patrol on its next update.
        CurrBoss = null;
        haveBoss = false;

    }

    private SecurityAI roleAI;

    private SecurityFSMManager securityFSMManager;


    public void SetData<T>(string name, T data)
    {
        securityFSMManager.SetData(name, data);
    }

    public T GetData<T>(string name)
    {
        return securityFSMManager.GetData<T>(name);
    }

    public void ChangeState(SecurityFSMState securityFSMState)
    {
        securityFSMManager.ChangeState(securityFSMState);
    }
    public SecurityFSMState GetCurrState()
    {
        return securityFSMManager.CurrRoleState;
    }
    /// <summary>
    /// 每帧驱动状态机
    /// </summary>
    private void Update()
    {
        securityFSMManager.OnUpdate();
    }

    public override void OnOpen()
    {
        base.OnOpen();
    }
    protected override void OnBeforeDestroy()
    {
        base.OnBeforeDestroy();
    }

    /// <summary>
    /// 建状态机，记下出生点，听打 boss 和 boss 离开的事件
    /// </summary>
    public override void OnInit()
    {
        base.OnInit();
        // The agent and birth point must be set before the manager is built, since the constructor
        // already enters Idle.
        CurrMeshAgent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        BirthPos = transform.position;
        roleAI = new SecurityAI() { CurrRoleCtrl = this };
        securityFSMManager = new SecurityFSMManager(this);
        // These listeners are added once per OnInit.
        EventMgr.Instance.AddListener(GameEvent.eAttackBoss, AttackBoss);
        EventMgr.Instance.AddListener(GameEvent.eSubBoss, SubBoss);
    }
}
