using PRIBEVAN;

/// <summary>
/// 对话态
/// </summary>
public class NPCFSMTalk : FSMState<BaseFSMManager>
{
    public override void OnUpdate()
    {
        base.OnUpdate();

    }


    public override void OnDestroy()
    {
        base.OnDestroy();
    }
}
