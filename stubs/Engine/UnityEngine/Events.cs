// Stand-in for UnityEngine (the Unity engine): UnityEngine.Events (UnityAction, UnityEvent, UnityEvent<T0>).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    // Persistent calls (target object + method name) stand for the calls a prefab saves; they are
    // copied and remapped by Instantiate, while AddListener listeners are not.
    public abstract class UnityEventBase
    {
        List<(Object target, string method)> persistent = new List<(Object, string)>();

        public int GetPersistentEventCount() => persistent.Count;
        internal void AddPersistent(Object target, string method) => persistent.Add((target, method));

        protected void InvokePersistent(object[] args)
        {
            foreach ((Object target, string method) in persistent.ToArray())
            {
                if (Object.Dead(target)) continue;
                MethodInfo m = EngineLoop.FindMethod(target.GetType(), method, false);
                if (m == null) { Debug.LogError("UnityEvent: " + target.GetType().Name + " has no method " + method); continue; }
                object[] a = m.GetParameters().Select((p, i) => args != null && i < args.Length ? args[i]
                    : p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray();
                try { m.Invoke(target, a.Length == 0 ? null : a); }
                catch (TargetInvocationException e) when (e.InnerException != null) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            }
        }

        internal UnityEventBase CopyFor(Dictionary<Object, Object> map)
        {
            var copy = (UnityEventBase)Activator.CreateInstance(GetType(), true);
            copy.persistent = persistent.Select(p => ((Object)Cloner.Remap(p.target, map), p.method)).ToList();
            return copy;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void RemoveListener(UnityAction call) => calls.Remove(call);
        public void RemoveAllListeners() => calls.Clear();
        public void Invoke()
        {
            InvokePersistent(null);
            foreach (UnityAction c in calls.ToArray()) c();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void RemoveListener(UnityAction<T0> call) => calls.Remove(call);
        public void RemoveAllListeners() => calls.Clear();
        public void Invoke(T0 arg0)
        {
            InvokePersistent(new object[] { arg0 });
            foreach (UnityAction<T0> c in calls.ToArray()) c(arg0);
        }
    }
}
