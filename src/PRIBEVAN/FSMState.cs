namespace PRIBEVAN
{
    /// <summary>
    /// 状态基类
    /// </summary>
    public class FSMState<T>
    {
        /// <summary>
        /// 所属的状态管理器
        /// </summary>
        public T Owner { get; set; }

        /// <summary>
        /// Default hooks do nothing, so subclasses override only what they need.
        /// </summary>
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
