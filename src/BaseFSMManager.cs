using PRIBEVAN;

public abstract class BaseFSMManager
{
    public RoleCtrl CurrRoleCtrl { get; private set; }

    public abstract void Init();
    public FSM<BaseFSMManager> CurrFSM { get; set; }
    /// <summary>
    /// 当前状态
    /// </summary>
    public sbyte CurrRoleState { get {
            // The state index is an sbyte, so state enums must fit within -128 to 127.
            return CurrFSM.CurrStateIndex;
        } }
    /// <summary>
    /// 当前状态类
    /// </summary>
    public FSMState<BaseFSMManager> CurrState { get {
            return CurrFSM.CurrState;
        } }

    /// <summary>
    /// 切换态
    /// </summary>
    /// <param name="state"></param>
    public void ChangeState(sbyte state)
    {
        CurrFSM.ChangeState(state);
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="key"></param>
    /// <param name="value"></param>
    public void SetData<TData>(string key, TData value)
    {
        CurrFSM.SetData(key, value);
    }

    /// <summary>
    /// 获取数据
    /// </summary>
    /// <typeparam name="TData">获取出来的类型</typeparam>
    /// <param name="key"></param>
    /// <returns></returns>
    public TData GetData<TData>(string key)
    {
        return CurrFSM.GetData<TData>(key);
    }



    /// <summary>
    /// 更新
    /// </summary>
    public void OnUpdate()
    {
        CurrFSM.OnUpdate();
    }
}
