// Stand-in for UnityEngine (the Unity engine): the player loop (EngineLoop, which exists only in this stand-in),
// Time, Coroutine and the yield instructions, Instantiate's tree copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        internal static double t, ut;
        internal static float dt, udt;
        static float scale = 1f;
        public static float time => (float)t;
        public static float deltaTime => dt;
        public static float unscaledDeltaTime => udt;
        public static float unscaledTime => (float)ut;
        /// <summary>
        /// Here realtimeSinceStartup is the simulated unscaled time that Step advances, not the
        /// wall clock as in Unity, so it does not change between steps.
        /// </summary>
        public static float realtimeSinceStartup => (float)ut;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get => scale; set => scale = Math.Max(0f, value); }
        public static int frameCount { get; internal set; }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal readonly float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly double until;
        public WaitForSecondsRealtime(float time) { until = Time.ut + time; }
        /// <summary>
        /// Waits on simulated unscaled time, so it ends only as Step or Run advance frames, not
        /// after that much real time has passed as in Unity.
        /// </summary>
        public override bool keepWaiting => Time.ut < until - EngineLoop.Eps;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done;
        internal int kind, yieldFrame, yieldFixed;
        internal object wait;
        internal double until;
        internal readonly List<Coroutine> waiters = new List<Coroutine>();
        internal Coroutine() { }
    }

    // Stand-in only: drives the simulated frame loop (what the Unity player does).
    public static class EngineLoop
    {
        /// <summary>
        /// Each Step is exactly one such frame, 1/30 s of unscaled time; in Unity frame lengths
        /// vary from frame to frame.
        /// </summary>
        public const float FrameTime = 1f / 30f;
        internal const double Eps = 1e-6;
        const int KFrame = 0, KScaled = 1, KPoll = 2, KChild = 3, KEnd = 4, KFixed = 5;
        const int PUpdate = 0, PFixed = 1, PEnd = 2;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        internal static readonly List<AI.NavMeshAgent> agents = new List<AI.NavMeshAgent>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        static int fixedSteps;
        static double fixedAcc;

        internal sealed class Timer
        {
            internal MonoBehaviour owner;
            internal string method;
            internal Object destroyTarget;
            internal double due;
            internal float rate;
            internal bool cancelled;
        }

        /// <summary>Set once Quit() has run (also through Application.Quit).</summary>
        public static bool HasQuit { get; private set; }

        /// <summary>Live scene roots in creation order.</summary>
        public static IEnumerable<GameObject> RootObjects => roots.Where(g => !g.destroyed).ToArray();

        /// <summary>A path "A/B/C" as GameObject.Find takes it, else the unique active object with that name (null if none or several).</summary>
        public static GameObject Find(string pathOrName)
        {
            if (pathOrName.Contains('/')) return GameObject.Find(pathOrName);
            GameObject[] hits = ActiveObjects().Where(g => g.name == pathOrName).Take(2).ToArray();
            return hits.Length == 1 ? hits[0] : null;
        }

        /// <summary>One frame of FrameTime seconds.</summary>
        public static void Step()
        {
            Time.frameCount++;
            Time.udt = FrameTime;
            Time.dt = FrameTime * Time.timeScale;
            Time.t += Time.dt;
            Time.ut += FrameTime;
            behaviours.RemoveAll(b => b.destroyed);
            MonoBehaviour[] all = behaviours.ToArray();

            MonoBehaviour[] starting = pendingStart.ToArray();
            pendingStart.Clear();
            foreach (MonoBehaviour mb in starting)
            {
                if (mb.destroyed || mb.started || !mb.liveEnabled) continue;
                mb.started = true;
                if (Call(mb, HooksOf(mb).Start, null) is IEnumerator e) StartCoroutine(mb, e, null);
            }

            float frameDt = Time.dt, fdt = Time.fixedDeltaTime;
            fixedAcc += frameDt;
            while (fdt > 0f && fixedAcc >= fdt - Eps)
            {
                fixedAcc -= fdt;
                Time.dt = fdt;
                RunHook(all, h => h.FixedUpdate);
                fixedSteps++;
                Resume(PFixed);
                Time.dt = frameDt;
            }

            RunHook(all, h => h.Update);
            Resume(PUpdate);
            RunTimers();
            agents.RemoveAll(a => a.destroyed);
            foreach (AI.NavMeshAgent a in agents.ToArray()) a.Tick();
            DG.Tweening.DOTween.Tick();
            RunHook(all, h => h.LateUpdate);
            Resume(PEnd);
            while (pendingDestroy.Count > 0)
            {
                Object[] list = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (Object o in list) DestroyNow(o, true);
            }
        }

        /// <summary>Steps until that much simulated unscaled time has passed.</summary>
        public static void Run(float seconds)
        {
            double end = Time.ut + seconds;
            while (Time.ut < end - Eps) Step();
        }

        /// <summary>OnApplicationQuit on every component of every active scene object, then PlayerPrefs saved.</summary>
        public static void Quit()
        {
            foreach (GameObject g in ActiveObjects())
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour mb && !mb.destroyed) Call(mb, HooksOf(mb).OnApplicationQuit, null);
            PlayerPrefs.Save();
            HasQuit = true;
        }

        /// <summary>For tests: destroys every scene object at once (OnDestroy only), clears timers, coroutines, tweens
        /// and resource caches, sets Time back to 0 and reloads PlayerPrefs from disk.</summary>
        public static void Reset()
        {
            // OnDestroy may create objects (a singleton asked for again): those go too.
            while (roots.Count > 0) foreach (GameObject g in roots.ToArray()) DestroyNow(g, false);
            roots.Clear(); behaviours.Clear(); pendingStart.Clear(); agents.Clear();
            coroutines.Clear(); timers.Clear(); pendingDestroy.Clear();
            DG.Tweening.DOTween.tweens.Clear();
            Time.t = Time.ut = 0; Time.dt = Time.udt = 0f; Time.frameCount = 0;
            Time.timeScale = 1f; Time.fixedDeltaTime = 0.02f;
            fixedAcc = 0; fixedSteps = 0; HasQuit = false;
            // A fixed seed of 0 makes Random give the same values after each Reset, whereas Unity
            // seeds it differently on each run.
            Random.rng = new System.Random(0);
            UnityEngine.EventSystems.EventSystem.current = null;
            SceneManagement.SceneManager.activeName = "Main";
            Resources.ClearCaches();
            PlayerPrefs.Reload();
        }

        // ---- scene queries ----
        internal static List<GameObject> AllObjects(bool activeOnly)
        {
            var list = new List<GameObject>();
            foreach (GameObject r in roots.ToArray()) Walk(r, activeOnly, list);
            return list;
        }
        internal static IEnumerable<GameObject> ActiveObjects() => AllObjects(true);
        static void Walk(GameObject g, bool activeOnly, List<GameObject> list)
        {
            if (g.destroyed || activeOnly && !g.active) return;
            list.Add(g);
            foreach (Transform c in g.tr.children.ToArray()) Walk(c.go, activeOnly, list);
        }
        internal static IEnumerable<T> SceneObjects<T>(bool includeInactive) where T : Object
        {
            foreach (GameObject g in AllObjects(!includeInactive))
            {
                if (g is T tg) yield return tg;
                foreach (Component c in g.components.ToArray()) if (c is T tc) yield return tc;
            }
        }

        // ---- lifecycle ----
        internal sealed class Hooks { internal MethodInfo Awake, OnEnable, Start, Update, FixedUpdate, LateUpdate, OnDisable, OnDestroy, OnApplicationQuit; }
        static readonly Dictionary<Type, Hooks> hooks = new Dictionary<Type, Hooks>();
        internal static Hooks HooksOf(MonoBehaviour mb)
        {
            Type t = mb.GetType();
            if (!hooks.TryGetValue(t, out Hooks h))
                hooks[t] = h = new Hooks
                {
                    Awake = FindMethod(t, "Awake", true), OnEnable = FindMethod(t, "OnEnable", true), Start = FindMethod(t, "Start", true),
                    Update = FindMethod(t, "Update", true), FixedUpdate = FindMethod(t, "FixedUpdate", true), LateUpdate = FindMethod(t, "LateUpdate", true),
                    OnDisable = FindMethod(t, "OnDisable", true), OnDestroy = FindMethod(t, "OnDestroy", true), OnApplicationQuit = FindMethod(t, "OnApplicationQuit", true),
                };
            return h;
        }
        static void RunHook(MonoBehaviour[] all, Func<Hooks, MethodInfo> pick)
        {
            foreach (MonoBehaviour mb in all)
            {
                if (mb.destroyed || !mb.liveEnabled || !mb.started) continue;
                MethodInfo m = pick(HooksOf(mb));
                if (m != null) Call(mb, m, null);
            }
        }

        internal static void Register(Component c)
        {
            if (c is MonoBehaviour mb) { behaviours.Add(mb); UpdateState(mb); }
            else if (c is AI.NavMeshAgent a) agents.Add(a);
        }

        internal static void EnterScene(GameObject root)
        {
            if ((object)root.tr.parentT == null) roots.Add(root);
            var all = new List<GameObject>();
            Walk(root, false, all);
            foreach (GameObject g in all)
            {
                g.inScene = true;
                foreach (Component c in g.components)
                    if (c is MonoBehaviour mb) behaviours.Add(mb);
                    else if (c is AI.NavMeshAgent a) agents.Add(a);
            }
            Refresh(root);
        }

        internal static void Refresh(GameObject g)
        {
            if (g.destroyed) return;
            foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour mb) UpdateState(mb);
            foreach (Transform ch in g.tr.children.ToArray()) Refresh(ch.go);
        }

        internal static void UpdateState(MonoBehaviour mb)
        {
            if (mb.destroyed || (object)mb.go == null || !mb.go.inScene) return;
            bool live = mb.go.IsLive;
            if (live && !mb.awoken)
            {
                mb.awoken = true;
                Call(mb, HooksOf(mb).Awake, null);
                if (mb.destroyed) return;
                live = mb.go.IsLive;
            }
            bool want = live && mb.enabledFlag;
            if (want && !mb.liveEnabled)
            {
                mb.liveEnabled = true;
                if (!mb.started) pendingStart.Add(mb);
                Call(mb, HooksOf(mb).OnEnable, null);
            }
            else if (!want && mb.liveEnabled)
            {
                mb.liveEnabled = false;
                Call(mb, HooksOf(mb).OnDisable, null);
            }
            if (mb.coroutineCount > 0 && !mb.go.IsLive) StopCoroutines(c => (object)c.owner == mb);
        }

        internal static void DestroyNow(Object o, bool disable)
        {
            if (Object.Dead(o)) return;
            if (o is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
            var gone = new List<Component>();
            if (o is GameObject g)
            {
                if (g.dying) return;
                g.dying = true;
                var all = new List<GameObject>();
                Walk(g, false, all);
                foreach (GameObject x in all) gone.AddRange(x.components);
                Retire(gone, disable);
                Transform t = g.tr;
                if ((object)t.parentT != null) t.parentT.children.Remove(t); else roots.Remove(g);
                foreach (GameObject x in all) x.destroyed = true;
            }
            else if (o is Component c)
            {
                gone.Add(c);
                Retire(gone, disable);
                c.go?.components.Remove(c);
            }
            else { o.destroyed = true; return; }
            foreach (Component c in gone) c.destroyed = true;
            StopCoroutines(c => c.owner.destroyed);
            foreach (Timer tm in timers) if ((object)tm.owner != null && tm.owner.destroyed) tm.cancelled = true;
        }
        static void Retire(List<Component> comps, bool disable)
        {
            if (disable)
                foreach (Component c in comps)
                    if (c is MonoBehaviour mb && mb.liveEnabled && !mb.destroyed) { mb.liveEnabled = false; Call(mb, HooksOf(mb).OnDisable, null); }
            foreach (Component c in comps)
                if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) { mb.awoken = false; Call(mb, HooksOf(mb).OnDestroy, null); }
        }

        // ---- reflection ----
        const BindingFlags Decl = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<(Type, string, bool), MethodInfo> methodCache = new Dictionary<(Type, string, bool), MethodInfo>();
        internal static bool IsEngineBase(Type k) =>
            k == typeof(MonoBehaviour) || k == typeof(Behaviour) || k == typeof(Component) || k == typeof(Object) || k == typeof(object) || k == null;

        // The first level (from the runtime type up to MonoBehaviour) that declares a method of that name wins.
        internal static MethodInfo[] FindMethods(Type t, string name)
        {
            for (Type k = t; !IsEngineBase(k); k = k.BaseType)
            {
                MethodInfo[] ms = k.GetMethods(Decl).Where(m => m.Name == name && !m.IsGenericMethodDefinition).ToArray();
                if (ms.Length > 0) return ms;
            }
            return Array.Empty<MethodInfo>();
        }
        internal static MethodInfo FindMethod(Type t, string name, bool parameterless)
        {
            if (methodCache.TryGetValue((t, name, parameterless), out MethodInfo hit)) return hit;
            MethodInfo[] ms = FindMethods(t, name);
            hit = ms.FirstOrDefault(m => m.GetParameters().Length == 0) ?? (parameterless ? null : ms.FirstOrDefault());
            return methodCache[(t, name, parameterless)] = hit;
        }

        // Like Unity: an exception thrown by a callback is logged and the loop goes on.
        internal static object Call(object target, MethodInfo m, object[] args)
        {
            if (m == null) return null;
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
            return null;
        }

        internal static void SendMessage(GameObject g, string method, object value, SendMessageOptions options)
        {
            bool any = false;
            foreach (Component c in g.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                MethodInfo[] ms = FindMethods(mb.GetType(), method).Where(m => m.GetParameters().Length <= 1).ToArray();
                if (ms.Length == 0) continue;
                MethodInfo pick = ms.FirstOrDefault(m => m.GetParameters().Length == (value != null ? 1 : 0)) ?? ms[0];
                any = true;
                ParameterInfo[] ps = pick.GetParameters();
                if (ps.Length == 0) { Call(mb, pick, null); continue; }
                object arg;
                try { arg = ConvertArg(value, ps[0].ParameterType); }
                catch (Exception e) { Debug.LogError("SendMessage " + method + ": cannot pass '" + value + "' as " + ps[0].ParameterType.Name + " (" + e.Message + ")"); continue; }
                Call(mb, pick, new[] { arg });
            }
            if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + method + " has no receiver!");
        }
        static object ConvertArg(object value, Type pt)
        {
            if (value == null) return pt.IsValueType ? Activator.CreateInstance(pt) : null;
            if (pt.IsInstanceOfType(value)) return value;
            return Convert.ChangeType(value, pt, CultureInfo.InvariantCulture);
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null) { Debug.LogError("Coroutine routine is null"); return null; }
            if (Object.Dead(owner) || (object)owner.go == null || !owner.go.IsLive)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner?.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine, methodName = name };
            coroutines.Add(c);
            owner.coroutineCount++;
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                bool more;
                try { more = c.routine.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); more = false; }
                if (c.done) return;
                if (!more) { Finish(c); return; }
                if (!SetWait(c, c.routine.Current)) return;
            }
        }

        // Returns true when the coroutine may go on at once.
        static bool SetWait(Coroutine c, object y)
        {
            c.yieldFrame = Time.frameCount;
            c.yieldFixed = fixedSteps;
            c.wait = y;
            switch (y)
            {
                case WaitForSeconds w: c.kind = KScaled; c.until = Time.t + w.seconds; return false;
                case WaitForEndOfFrame _: c.kind = KEnd; return false;
                case WaitForFixedUpdate _: c.kind = KFixed; return false;
                case AsyncOperation _: c.kind = KPoll; return false;
                case CustomYieldInstruction _: c.kind = KPoll; return false;
                case Coroutine co: return WaitFor(c, co);
                case IEnumerator e: return WaitFor(c, StartCoroutine(c.owner, e, null));
                default: c.kind = KFrame; return false;
            }
        }
        static bool WaitFor(Coroutine c, Coroutine child)
        {
            if (child == null || child.done) return true;
            c.kind = KChild;
            c.wait = child;
            child.waiters.Add(c);
            return false;
        }

        static void Finish(Coroutine c)
        {
            Stop(c);
            foreach (Coroutine w in c.waiters.ToArray())
                if (!w.done && w.kind == KChild && w.wait == c) { w.kind = KFrame; Advance(w); }
        }
        static void Stop(Coroutine c)
        {
            c.done = true;
            coroutines.Remove(c);
            c.owner.coroutineCount--;
        }
        internal static void StopCoroutines(Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in coroutines.Where(which).ToArray()) Stop(c);
        }

        static void Resume(int phase)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done) continue;
                bool later = Time.frameCount > c.yieldFrame;
                bool go;
                switch (c.kind)
                {
                    case KFrame: go = phase == PUpdate && later; break;
                    case KScaled: go = phase == PUpdate && later && Time.t >= c.until - Eps; break;
                    case KPoll: go = phase == PUpdate && later && (c.wait is AsyncOperation a ? a.isDone : !((CustomYieldInstruction)c.wait).keepWaiting); break;
                    case KChild: go = phase == PUpdate && ((Coroutine)c.wait).done; break;
                    case KEnd: go = phase == PEnd; break;
                    case KFixed: go = phase == PFixed && fixedSteps > c.yieldFixed; break;
                    default: go = false; break;
                }
                if (go) Advance(c);
            }
        }

        // ---- Invoke / delayed Destroy ----
        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
            => timers.Add(new Timer { owner = owner, method = method, due = Time.t + time, rate = rate });
        internal static void CancelInvokes(MonoBehaviour owner, string method)
        {
            foreach (Timer t in timers)
                if ((object)t.owner == owner && (method == null || t.method == method)) t.cancelled = true;
        }
        static void RunTimers()
        {
            foreach (Timer tm in timers.ToArray())
            {
                while (!tm.cancelled && Time.t >= tm.due - Eps)
                {
                    if (tm.rate > 0f) tm.due += tm.rate; else tm.cancelled = true;
                    if ((object)tm.destroyTarget != null) { pendingDestroy.Add(tm.destroyTarget); break; }
                    if (Object.Dead(tm.owner)) { tm.cancelled = true; break; }
                    MethodInfo m = FindMethod(tm.owner.GetType(), tm.method, true);
                    if (m == null)
                    {
                        Debug.LogError("Trying to Invoke method: " + tm.owner.GetType().Name + "." + tm.method + " couldn't be called.");
                        tm.cancelled = true;
                        break;
                    }
                    Call(tm.owner, m, null);
                }
            }
            timers.RemoveAll(t => t.cancelled);
        }
    }

    // Instantiate: a deep copy of a GameObject tree, with references inside the tree pointed at the copies.
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject copy = Copy(src, map);
            foreach (Object o in map.Values.ToArray())
                if (o is Component c && !(c is Transform)) RemapFields(c, map);
            return copy;
        }

        static GameObject Copy(GameObject src, Dictionary<Object, Object> map)
        {
            var t = (Transform)src.tr.CloneRaw();
            t.ResetCopy();
            var g = new GameObject(src.name, t) { active = src.active, tag = src.tag };
            map[src] = g;
            map[src.tr] = t;
            foreach (Component c in src.components)
            {
                if ((object)c == src.tr) continue;
                var cc = (Component)c.CloneRaw();
                cc.go = g;
                cc.ResetCopy();
                g.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform ch in src.tr.children)
            {
                GameObject cg = Copy(ch.go, map);
                cg.tr.parentT = t;
                t.children.Add(cg.tr);
            }
            return g;
        }

        /// <summary>
        /// Unity's Instantiate carries over only serialized fields; here every instance field
        /// declared below the engine base types is visited, private and non-serialized ones
        /// included, and references to objects of the copied tree are pointed at their copies.
        /// </summary>
        static void RemapFields(object obj, Dictionary<Object, Object> map)
        {
            for (Type k = obj.GetType(); !EngineLoop.IsEngineBase(k); k = k.BaseType)
                foreach (FieldInfo f in k.GetFields(Fields))
                {
                    object v = f.GetValue(obj);
                    if (v == null) continue;
                    object nv = CopyValue(v, map);
                    if (!ReferenceEquals(nv, v)) f.SetValue(obj, nv);
                }
        }

        internal static object Remap(object v, Dictionary<Object, Object> map) =>
            v is Object o && map.TryGetValue(o, out Object m) ? m : v;

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case Object _: return Remap(v, map);
                case Events.UnityEventBase e: return e.CopyFor(map);
                case Array a when a.Rank == 1:
                    var arr = (Array)a.Clone();
                    for (int i = 0; i < arr.Length; i++) arr.SetValue(Remap(arr.GetValue(i), map), i);
                    return arr;
            }
            Type t = v.GetType();
            if (!t.IsGenericType) return v;
            Type d = t.GetGenericTypeDefinition();
            try
            {
                if (d == typeof(List<>))
                {
                    var l = (IList)Activator.CreateInstance(t, v);
                    for (int i = 0; i < l.Count; i++) l[i] = Remap(l[i], map);
                    return l;
                }
                // Unity does not serialize these collection types, so its Instantiate does not
                // carry their contents over; here the clone gets a new collection with the same
                // entries, and Object entries in it are not pointed at the copies.
                if (d == typeof(Dictionary<,>) || d == typeof(HashSet<>) || d == typeof(Queue<>) || d == typeof(LinkedList<>) || d == typeof(SortedDictionary<,>))
                    return Activator.CreateInstance(t, v);
            }
            catch (Exception) { }
            return v;
        }
    }
}
