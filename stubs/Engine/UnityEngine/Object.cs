// Stand-in for UnityEngine (the Unity engine): Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform, RectTransform, SendMessageOptions, HideInInspector, SerializeField.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }

    public class Object
    {
        static int lastId;
        int id = ++lastId;
        string objName = "";
        internal bool destroyed;

        public string name { get => GetName(); set => SetName(value); }
        internal virtual string GetName() => objName;
        internal virtual void SetName(string value) => objName = value;
        public int GetInstanceID() => id;
        public override string ToString() => destroyed ? "null" : name + " (" + GetType().FullName + ")";
        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => id;

        // Unity's rule: a destroyed Object compares equal to null.
        internal static bool Dead(Object o) => (object)o == null || o.destroyed;
        public static bool operator ==(Object a, Object b) { bool da = Dead(a), db = Dead(b); return da || db ? da && db : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);

        internal Object CloneRaw() { var o = (Object)MemberwiseClone(); o.id = ++lastId; o.destroyed = false; return o; }

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (Dead(obj)) return;
            if (t > 0f) EngineLoop.timers.Add(new EngineLoop.Timer { destroyTarget = obj, due = Time.t + t, rate = -1f });
            else EngineLoop.pendingDestroy.Add(obj);
        }
        public static void DestroyImmediate(Object obj) => EngineLoop.DestroyNow(obj, true);
        /// <summary>
        /// This does nothing in this stub. In Unity, the call marks the object so it survives
        /// loading a new scene.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static Object Instantiate(Object original) => Clone(original, null, false, null, null);
        public static Object Instantiate(Object original, Transform parent) => Clone(original, parent, false, null, null);
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) => Clone(original, parent, instantiateInWorldSpace, null, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, null, false, position, rotation);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) => Clone(original, parent, false, position, rotation);
        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, false, null, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent, false, null, null);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Clone(original, parent, worldPositionStays, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Clone(original, null, false, position, rotation);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Clone(original, parent, false, position, rotation);

        static Object Clone(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
        {
            if (Dead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            // A non-GameObject original is copied field by field with MemberwiseClone. Lists and
            // other reference fields therefore stay shared with the original. Unity's Instantiate
            // copies the object's serialized data instead.
            if ((object)src == null) { var o = original.CloneRaw(); o.name = original.name + "(Clone)"; return o; }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = Cloner.CopyTree(src, map);
            copy.name = src.name + "(Clone)";
            Transform t = copy.transform;
            Vector3 world = src.transform.position;
            Quaternion worldRot = src.transform.rotation;
            if (!Dead(parent))
            {
                t.parentT = parent;
                parent.children.Add(t);
                if (worldStays) { t.position = world; t.rotation = worldRot; }
            }
            else { t.localPos = world; t.localRot = worldRot; }
            if (pos.HasValue) { t.position = pos.Value; t.rotation = rot.Value; }
            EngineLoop.EnterScene(copy);
            return (object)src == original ? copy : map[original];
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => EngineLoop.SceneObjects<T>(false).ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform tr;
        internal bool active = true, inScene, dying;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true, false) { }
        public GameObject(string name, params Type[] components) : this(name) { foreach (Type t in components) AddComponent(t); }
        internal GameObject(string name, bool inScene, bool rect)
        {
            this.name = name;
            this.inScene = inScene;
            SetTransform(rect ? new RectTransform() : new Transform());
            if (inScene) EngineLoop.roots.Add(this);
        }
        internal GameObject(string name, Transform copiedTransform) { this.name = name; inScene = true; SetTransform(copiedTransform); }
        internal void SetTransform(Transform t) { t.go = this; tr = t; components.Insert(0, t); }

        public Transform transform => tr;
        /// <summary>
        /// Any string is accepted as a tag here. Unity rejects a tag that is not defined in the
        /// project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool activeSelf => active;
        public bool activeInHierarchy => active && ((object)tr.parentT == null || tr.parentT.go.activeInHierarchy);
        internal bool IsLive => inScene && !destroyed && activeInHierarchy;

        public void SetActive(bool value)
        {
            if (active == value || destroyed) return;
            active = value;
            if (inScene) EngineLoop.Refresh(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(RectTransform) || componentType == typeof(Transform))
            {
                if (componentType == typeof(RectTransform) && !(tr is RectTransform))
                {
                    var r = new RectTransform { parentT = tr.parentT, children = tr.children, localPos = tr.localPos, localRot = tr.localRot, localScl = tr.localScl };
                    if ((object)tr.parentT != null) tr.parentT.children[tr.parentT.children.IndexOf(tr)] = r;
                    foreach (Transform c in r.children) c.parentT = r;
                    components.Remove(tr);
                    tr.destroyed = true;
                    SetTransform(r);
                }
                return tr;
            }
            if (!typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
            {
                Debug.LogError("AddComponent: " + componentType.Name + " is not a component that can be added.");
                return null;
            }
            var comp = (Component)Activator.CreateInstance(componentType, true);
            comp.go = this;
            components.Add(comp);
            if (inScene) EngineLoop.Register(comp);
            return comp;
        }

        public T GetComponent<T>() { foreach (Component c in components) if (c is T t) return t; return default; }
        public Component GetComponent(Type type) { foreach (Component c in components) if (type.IsInstanceOfType(c)) return c; return null; }
        public Component GetComponent(string type) { foreach (Component c in components) if (c.GetType().Name == type || c.GetType().FullName == type) return c; return null; }
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }
        static void Collect<T>(GameObject g, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !g.activeInHierarchy) return;
            list.AddRange(g.components.OfType<T>());
            foreach (Transform c in g.tr.children.ToArray()) Collect(c.go, includeInactive, list);
        }
        public T GetComponentInParent<T>()
        {
            for (Transform t = tr; (object)t != null; t = t.parentT)
                if (t.go.activeInHierarchy) { T c = t.go.GetComponent<T>(); if (c != null) return c; }
            return default;
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
            => EngineLoop.SendMessage(this, methodName, value, options);
        public void SendMessage(string methodName, SendMessageOptions options) => EngineLoop.SendMessage(this, methodName, null, options);

        // Active objects only; a name, or a path "A/B/C" ("/A/B" = from a root).
        public static GameObject Find(string name)
        {
            if (!name.Contains('/')) return EngineLoop.ActiveObjects().FirstOrDefault(g => g.name == name);
            string[] parts = name.Trim('/').Split('/');
            IEnumerable<GameObject> starts = name.StartsWith("/") ? EngineLoop.roots.Where(g => g.activeSelf) : EngineLoop.ActiveObjects();
            foreach (GameObject g in starts.ToArray())
            {
                if (g.name != parts[0]) continue;
                GameObject hit = MatchPath(g, parts, 1);
                if ((object)hit != null) return hit;
            }
            return null;
        }
        static GameObject MatchPath(GameObject g, string[] parts, int i)
        {
            if (i == parts.Length) return g;
            foreach (Transform c in g.tr.children)
                if (c.go.active && c.go.name == parts[i]) { GameObject hit = MatchPath(c.go, parts, i + 1); if ((object)hit != null) return hit; }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go?.tr;
        public string tag { get => go.tag; set => go.tag = value; }
        internal override string GetName() => (object)go != null ? go.name : base.GetName();
        internal override void SetName(string value) { if ((object)go != null) go.name = value; else base.SetName(value); }

        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type type) => go.GetComponent(type);
        public Component GetComponent(string type) => go.GetComponent(type);
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
            => EngineLoop.SendMessage(go, methodName, value, options);
        public void SendMessage(string methodName, SendMessageOptions options) => EngineLoop.SendMessage(go, methodName, null, options);

        // Called on a fresh copy made by Instantiate, before fields are remapped.
        internal virtual void ResetCopy() { }
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;
        public bool enabled
        {
            get => enabledFlag;
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (this is MonoBehaviour mb && (object)go != null && go.inScene) EngineLoop.UpdateState(mb);
            }
        }
        public bool isActiveAndEnabled => enabledFlag && (object)go != null && go.IsLive;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, liveEnabled;
        internal int coroutineCount;
        internal override void ResetCopy() { awoken = started = liveEnabled = false; coroutineCount = 0; }

        public Coroutine StartCoroutine(IEnumerator routine) => EngineLoop.StartCoroutine(this, routine, null);
        public Coroutine StartCoroutine(string methodName)
        {
            var m = EngineLoop.FindMethod(GetType(), methodName, true);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return EngineLoop.StartCoroutine(this, EngineLoop.Call(this, m, null) as IEnumerator, methodName);
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) EngineLoop.StopCoroutines(c => c == routine); }
        public void StopCoroutine(IEnumerator routine) => EngineLoop.StopCoroutines(c => c.owner == this && c.routine == routine);
        public void StopCoroutine(string methodName) => EngineLoop.StopCoroutines(c => c.owner == this && c.methodName == methodName);
        public void StopAllCoroutines() => EngineLoop.StopCoroutines(c => c.owner == this);

        public void Invoke(string methodName, float time) => EngineLoop.AddInvoke(this, methodName, time, -1f);
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            if (repeatRate <= 0.00001f) { Debug.LogError("Invoke repeat rate has to be larger than 0.00001F"); return; }
            EngineLoop.AddInvoke(this, methodName, time, repeatRate);
        }
        public void CancelInvoke() => EngineLoop.CancelInvokes(this, null);
        public void CancelInvoke(string methodName) => EngineLoop.CancelInvokes(this, methodName);
        public bool IsInvoking(string methodName) => EngineLoop.timers.Any(t => !t.cancelled && t.owner == (object)this && t.method == methodName);

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal List<Transform> children = new List<Transform>();
        internal Vector3 localPos, localScl = Vector3.one;
        internal Quaternion localRot = Quaternion.identity;

        internal override void ResetCopy() { parentT = null; children = new List<Transform>(); }

        public Transform parent { get => parentT; set => SetParent(value, true); }
        public void SetParent(Transform parent) => SetParent(parent, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (Dead(p)) p = null;
            if ((object)p == parentT) return;
            if ((object)p != null && p.IsChildOf(this)) { Debug.LogError("Cannot make " + name + " a child of its own child."); return; }
            Vector3 wp = position; Quaternion wr = rotation;
            if ((object)parentT != null) parentT.children.Remove(this); else if (go.inScene) EngineLoop.roots.Remove(go);
            parentT = p;
            if ((object)p != null) p.children.Add(this); else if (go.inScene) EngineLoop.roots.Add(go);
            if (worldPositionStays) { position = wp; rotation = wr; }
            if (go.inScene) EngineLoop.Refresh(go);
        }

        // Stand-in geometry: world = parent world + local (no rotation or scale applied).
        public Vector3 position
        {
            get => (object)parentT == null ? localPos : parentT.position + localPos;
            set => localPos = (object)parentT == null ? value : value - parentT.position;
        }
        public Vector3 localPosition { get => localPos; set => localPos = value; }
        public Quaternion rotation
        {
            get => (object)parentT == null ? localRot : Quaternion.Euler(parentT.rotation.eulerAngles + localRot.eulerAngles);
            set => localRot = (object)parentT == null ? value : Quaternion.Euler(value.eulerAngles - parentT.rotation.eulerAngles);
        }
        public Quaternion localRotation { get => localRot; set => localRot = value; }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRot.eulerAngles; set => localRot = Quaternion.Euler(value); }
        public Vector3 localScale { get => localScl; set => localScl = value; }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Transform root { get { Transform t = this; while ((object)t.parentT != null) t = t.parentT; return t; } }
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.go.name == part);
                if ((object)t == null) return null;
            }
            return t;
        }
        public bool IsChildOf(Transform parent)
        {
            for (Transform t = this; (object)t != null; t = t.parentT) if ((object)t == parent) return true;
            return false;
        }
        public void DetachChildren() { foreach (Transform c in children.ToArray()) c.SetParent(null, true); }

        List<Transform> Siblings => (object)parentT != null ? parentT.children : null;
        public int GetSiblingIndex() => (object)parentT != null ? parentT.children.IndexOf(this) : EngineLoop.roots.IndexOf(go);
        public void SetSiblingIndex(int index)
        {
            // A root object keeps its place here, unlike Unity, which reorders the scene's root
            // objects. GetSiblingIndex still reports a root's index in EngineLoop.roots.
            if ((object)parentT == null) return;
            List<Transform> s = Siblings;
            s.Remove(this);
            s.Insert(Math.Clamp(index, 0, s.Count), this);
        }
        public void SetAsFirstSibling() => SetSiblingIndex(0);
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        /// <summary>
        /// Enumerates a copy of the child list taken when the loop starts. Reparenting or detaching
        /// children inside a foreach therefore skips none, whereas iterating a Transform in Unity
        /// can skip children in that case.
        /// </summary>
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// Both values are plain stored properties here, so setting them does not move the
        /// transform or change position. In Unity, anchoredPosition and sizeDelta are linked to the
        /// transform's placement through its anchors.
        /// </summary>
        public Vector2 anchoredPosition { get; set; }
        public Vector2 sizeDelta { get; set; }
    }
}
