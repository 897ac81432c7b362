/*
 * Drives a walking NPC through a four-state loop: it waits, walks to the floor's Reception, talks,
 * then walks back to where it started. RoleCtrl.Start calls OnInit, which builds the state machine
 * and starts in Idle, and Update advances the current state each frame.
 */
using UnityEngine;

public class NPCCtrl : RoleCtrl
{

    public string OtherValue;

    #region 属性值
    /// <summary>
    /// 当前的行为AI
    /// </summary>
    NPCAI roleAI { get; set; }

    /// <summary>
    /// 当前的状态机管理器
    /// </summary>
    NPCFSMManager CurrNPCFSMManager { get; set; }

    #endregion

    #region 周期方法

    public override void OnInit()
    {
        base.OnInit();
        CreateNPCPrefab();
    }

    public override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnBeforeDestroy()
    {
        base.OnBeforeDestroy();
    }

    #endregion

    #region Public Method

    /// <summary>
    /// 获取当前的状态
    /// </summary>
    /// <returns></returns>
    public NPCFSMState GetCurrState()
    {
        // Casts the manager's sbyte state index back to the enum.
        return (NPCFSMState)CurrNPCFSMManager.CurrRoleState;
    }

    /// <summary>
    /// 改变状态
    /// </summary>
    /// <param name="npcFSMState"></param>
    public void ChangeState(NPCFSMState npcFSMState)
    {
        CurrNPCFSMManager.ChangeState((sbyte)npcFSMState);
    }
    public override void ShowSome()
    {
        base.ShowSome();
        ShowOne();
    }
    public override void HideSome()
    {
        base.HideSome();
        HideOne();
    }
    public override void BackToBirth()
    {
        // After the base warps the agent to its birth point, the NPC starts walking again.
        base.BackToBirth();
        ChangeState(NPCFSMState.Walk);
    }
    #endregion

    /// <summary>
    /// 建状态机(等待、行走、对话、离开)，记下出生点，从等待态开始
    /// </summary>
    private void CreateNPCPrefab()
    {
        // The agent must be set before any state calls SetNav, and the birth point is the spawn
        // position.
        CurrMeshAgent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        BirthPos = transform.position;
        roleAI = new NPCAI(this);
        CurrNPCFSMManager = new NPCFSMManager() { CurrNPCCtrl = this };
        CurrNPCFSMManager.Init();
        // Idle waits three seconds and then moves to Walk.
        ChangeState(NPCFSMState.Idle);
    }

    /// <summary>
    /// 每帧驱动状态机
    /// </summary>
    private void Update()
    {
        // Unity stops calling Update while HideOne has the object inactive, so the state machine
        // pauses.
        CurrNPCFSMManager.OnUpdate();
    }

    private void ShowOne()
    {
        gameObject.SetActive(true);
    }

    private void HideOne()
    {
        gameObject.SetActive(false);
    }

}
