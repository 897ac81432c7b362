using System.Collections.Generic;

namespace PRIBEVAN
{
    /// <summary>
    /// 状态机：按 sbyte 编号注册状态，切换时先 OnLeave 旧状态再 OnEnter 新状态，并存放状态之间共用的数据
    /// </summary>
    public class FSM<T>
    {
        private readonly Dictionary<sbyte, FSMState<T>> states = new Dictionary<sbyte, FSMState<T>>();
        private readonly Dictionary<string, object> data = new Dictionary<string, object>();

        /// <summary>
        /// 状态机的主人（状态管理器），注册的状态都拿到它
        /// </summary>
        public T Owner { get; set; }

        public sbyte CurrStateIndex { get; private set; }
        public FSMState<T> CurrState { get; private set; }

        public void AddState(sbyte index, FSMState<T> state)
        {
            // Owner is copied at registration, so set Owner before AddState; later changes don't
            // reach registered states.
            state.Owner = Owner;
            // Registering an index again replaces the earlier state.
            states[index] = state;
        }

        /// <summary>
        /// 切换到另一个状态；已经在该状态时不动
        /// </summary>
        public void ChangeState(sbyte index)
        {
            // The null check lets the first change enter even index 0, which equals the default
            // CurrStateIndex.
            if (CurrState != null && CurrStateIndex == index)
                return;
            ChangeStateBySpecial(index);
        }

        /// <summary>
        /// 强制切换，已经在该状态时也重新进入
        /// </summary>
        public void ChangeStateBySpecial(sbyte index)
        {
            if (CurrState != null)
                CurrState.OnLeave();
            CurrStateIndex = index;
            // An unregistered index throws here, after the old state's OnLeave has run and the
            // index has been updated.
            CurrState = states[index];
            CurrState.OnEnter();
        }

        public void SetData<TData>(string key, TData value)
        {
            data[key] = value;
        }

        public TData GetData<TData>(string key)
        {
            object value;
            // A missing key gives default; a stored value of another type throws
            // InvalidCastException.
            return data.TryGetValue(key, out value) ? (TData)value : default(TData);
        }

        public void OnUpdate()
        {
            if (CurrState != null)
                CurrState.OnUpdate();
        }
    }
}
