/*
 * NPC talking state: after three seconds it switches to Leave.
 */
using PRIBEVAN;

/// <summary>
/// 对话态
/// </summary>
public class NPCFSMTalk : FSMState<BaseFSMManager>
{
    /// <summary>
    /// 已经对话的时间
    /// </summary>
    float CurrTime;

    const float TalkTime = 3f;

    public override void OnUpdate()
    {
        base.OnUpdate();
        CurrTime += UnityEngine.Time.deltaTime;
        if (CurrTime >= TalkTime)
            Owner.ChangeState((sbyte)NPCFSMState.Leave);
    }

    public override void OnLeave()
    {
        // The timer is reset on leave, so each talk lasts the full three seconds.
        CurrTime = 0;
    }


    public override void OnDestroy()
    {
        base.OnDestroy();
    }
}
