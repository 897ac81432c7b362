namespace PRIBEVAN
{
    /// <summary>
    /// 状态基类
    /// </summary>
    public class FSMState<T>
    {
        public virtual void OnEnter()
        {
        }

        public virtual void OnUpdate()
        {
        }

        public virtual void OnLeave()
        {
        }

        public virtual void OnDestroy()
        {
        }
    }
}
