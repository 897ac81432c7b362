// Stand-in for UnityEngine (the Unity engine): Resources, the assets (TextAsset, Sprite, AudioClip, Material, Mesh,
// AnimationClip, Texture2D), AsyncOperation, AssetBundle, WWW, SceneManagement; prefabs are read from view files.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Resources.Load picks its source from the requested type. GameObjects and components come
    /// from view files under Assets/Resources, which Views builds and caches. Text assets come from
    /// any matching file there. Sprites, clips, meshes, materials and textures are blank objects
    /// cached per type and path, and asset bundles hand out those same blank objects.
    /// </summary>
    public class TextAsset : Object
    {
        readonly byte[] data;
        internal TextAsset(string name, byte[] data) { this.name = name; this.data = data; }
        public byte[] bytes => data;
        public string text => Decode(data);
        internal static string Decode(byte[] b) { using var r = new StreamReader(new MemoryStream(b), Encoding.UTF8, true); return r.ReadToEnd(); }
    }
    // Blank placeholder assets.
    public class Sprite : Object { internal Sprite() { } }
    public class Texture2D : Object { internal Texture2D() { } }
    public class Material : Object { internal Material() { } }
    public class Mesh : Object { public Mesh() { } }
    /// <summary>
    /// A clip's length is fixed at one second here, whereas Unity gives the clip's real duration.
    /// </summary>
    public class AudioClip : Object { internal AudioClip() { } public float length => 1f; }
    public class AnimationClip : Object { public AnimationClip() { } public float length => 1f; }

    public class AsyncOperation : YieldInstruction
    {
        internal AsyncOperation() { }
        /// <summary>
        /// Every operation reports done at once with progress 1, unlike Unity, where a load can
        /// finish several frames later.
        /// </summary>
        public bool isDone => true;
        public float progress => 1f;
        public bool allowSceneActivation { get; set; } = true;
    }
    public class ResourceRequest : AsyncOperation { internal ResourceRequest(Object asset) { this.asset = asset; } public Object asset { get; } }
    public class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundleCreateRequest(AssetBundle bundle) { assetBundle = bundle; }
        public AssetBundle assetBundle { get; }
    }

    public class AssetBundle : Object
    {
        AssetBundle() { }
        /// <summary>
        /// Any existing file counts as a bundle here and its contents are never read, whereas Unity
        /// parses the file and returns null when it is not a bundle.
        /// </summary>
        public static AssetBundle LoadFromFile(string path) => path != null && File.Exists(path) ? new AssetBundle { name = Path.GetFileName(path) } : null;
        public static AssetBundleCreateRequest LoadFromFileAsync(string path) => new AssetBundleCreateRequest(LoadFromFile(path));
        public T LoadAsset<T>(string name) where T : Object => Resources.Placeholder(typeof(T), name) as T;
        /// <summary>
        /// Does nothing here, unlike Unity, which releases the bundle.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { }
    }

    public static class Resources
    {
        static readonly Dictionary<(Type, string), Object> placeholders = new Dictionary<(Type, string), Object>();
        static string Root => Path.Combine(Application.dataPath, "Resources");

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type systemTypeInstance)
        {
            Type t = systemTypeInstance;
            if (t == typeof(Object)) return (Object)Views.Load(path, false) ?? LoadText(path);
            if (t == typeof(GameObject)) return Views.Load(path, true);
            if (t == typeof(TextAsset)) return LoadText(path);
            if (typeof(Component).IsAssignableFrom(t)) return Views.Load(path, true)?.GetComponent(t);
            // A placeholder type gets a blank object for any path even when no file exists there,
            // unlike Unity, which returns null for a path with no asset.
            return Placeholder(t, path);
        }
        public static ResourceRequest LoadAsync(string path) => new ResourceRequest(Load(path));
        public static ResourceRequest LoadAsync<T>(string path) where T : Object => new ResourceRequest(Load<T>(path));
        /// <summary>
        /// Does nothing here, whereas Unity unloads the asset from memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }
        public static T[] FindObjectsOfTypeAll<T>() where T : Object => EngineLoop.SceneObjects<T>(true).ToArray();

        internal static Object Placeholder(Type t, string path)
        {
            if (t != typeof(Sprite) && t != typeof(AudioClip) && t != typeof(Material) && t != typeof(Mesh) && t != typeof(AnimationClip) && t != typeof(Texture2D)) return null;
            if (!placeholders.TryGetValue((t, path), out Object o) || Object.Dead(o))
            {
                placeholders[(t, path)] = o = (Object)Activator.CreateInstance(t, true);
                o.name = path.Substring(path.LastIndexOf('/') + 1);
            }
            return o;
        }
        internal static void ClearCaches() { placeholders.Clear(); Views.cache.Clear(); }

        // A file under Assets/Resources whose path without extension is `path`.
        internal static string FindFile(string path)
        {
            string dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
            string name = Path.GetFileName(path);
            if (!Directory.Exists(dir)) return null;
            return Directory.GetFiles(dir).Where(f => Path.GetFileNameWithoutExtension(f) == name && !f.EndsWith(".meta"))
                .OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault();
        }
        static TextAsset LoadText(string path)
        {
            string f = FindFile(path);
            return f == null ? null : new TextAsset(Path.GetFileName(path), File.ReadAllBytes(f));
        }

        internal static string ResourcePath(string path) => Path.Combine(Root, path);
    }

    // View files: Assets/Resources/<path>.txt stands for a prefab (grammar at Views.Build). Prefabs stay out of the scene.
    internal static class Views
    {
        internal static readonly Dictionary<string, GameObject> cache = new Dictionary<string, GameObject>();
        static Dictionary<string, Type> types;
        static int typesFrom = -1;
        static bool triedGame;

        internal static GameObject Load(string path, bool complain)
        {
            if (cache.TryGetValue(path, out GameObject g) && !g.destroyed) return g;
            string file = Resources.ResourcePath(path) + ".txt";
            if (!File.Exists(file)) return null;
            string[] lines = File.ReadAllLines(file).Select(l => l.Trim().TrimStart('\uFEFF')).Where(l => l.Length > 0 && !l.StartsWith("#")).ToArray();
            if (lines.Length == 0 || !(lines[0] == "." || lines[0].StartsWith(". ")))
            {
                if (complain) Debug.LogError("Resources: " + path + ".txt is not a view file");
                return null;
            }
            return cache[path] = Build(path, lines);
        }

        // Line 1: ". <Script>[,<Script>...]"  — the root (named after the file) and its scripts.
        // Then:   "<path/under/root> [<Component>[,<Component>...]] [onClick=<Method>] [active=false] [pos=x,y,z]"
        static GameObject Build(string path, string[] lines)
        {
            var root = new GameObject(Path.GetFileName(path), false, true);
            var scripts = new List<Component>();
            foreach (string n in Names(lines[0].Substring(1)))
            {
                Type t = ComponentType(n);
                if (t == null) Debug.LogError("View " + path + ": unknown component " + n);
                else scripts.Add(root.AddComponent(t));
            }
            var byPath = new Dictionary<string, GameObject>();
            var byName = new Dictionary<string, GameObject>();
            var clicks = new List<(GameObject, string)>();
            foreach (string line in lines.Skip(1))
            {
                string[] tok = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                GameObject g = root;
                string sofar = "";
                foreach (string seg in tok[0] == "." ? new string[0] : tok[0].Split('/', StringSplitOptions.RemoveEmptyEntries))
                {
                    sofar += "/" + seg;
                    if (!byPath.TryGetValue(sofar, out GameObject next))
                    {
                        next = new GameObject(seg, false, true);
                        next.tr.parentT = g.tr;
                        g.tr.children.Add(next.tr);
                        byPath[sofar] = next;
                        if (!byName.ContainsKey(seg)) byName[seg] = next;
                    }
                    g = next;
                }
                foreach (string opt in tok.Skip(1))
                {
                    if (opt.StartsWith("onClick=")) clicks.Add((g, opt.Substring(8)));
                    else if (opt.StartsWith("active=")) g.active = opt.Substring(7) != "false";
                    else if (opt.StartsWith("pos="))
                    {
                        float[] v = opt.Substring(4).Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
                        g.tr.localPosition = new Vector3(v[0], v[1], v[2]);
                    }
                    else
                        foreach (string n in Names(opt))
                        {
                            Type t = n == "GameObject" ? typeof(GameObject) : ComponentType(n);
                            if (t == null) Debug.LogError("View " + path + ": unknown component " + n);
                            else if (t != typeof(GameObject) && g.GetComponent(t) == null) g.AddComponent(t);
                        }
                }
            }
            foreach ((GameObject g, string method) in clicks)
            {
                Component target = scripts.FirstOrDefault(s => EngineLoop.FindMethods(s.GetType(), method).Length > 0);
                if (target == null) { Debug.LogError("View " + path + ": no script of the root has a method " + method); continue; }
                (g.GetComponent<UI.Button>() ?? g.AddComponent<UI.Button>()).onClick.AddPersistent(target, method);
            }
            foreach (Component s in scripts)
                for (Type k = s.GetType(); !EngineLoop.IsEngineBase(k); k = k.BaseType)
                    foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!byName.TryGetValue(f.Name, out GameObject child)) continue;
                        Type ft = f.FieldType;
                        object v = ft == typeof(GameObject) ? child
                            : ft.IsInstanceOfType(child.tr) ? child.tr
                            : typeof(Component).IsAssignableFrom(ft) ? child.GetComponent(ft) : null;
                        if (v != null) f.SetValue(s, v);
                    }
            return root;
        }

        static IEnumerable<string> Names(string list) => list.Split(new[] { ',', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);

        // A Component type by simple name: the stand-in's own first, then the game's (assembly "Game") and others.
        internal static Type ComponentType(string name)
        {
            if (!triedGame)
            {
                triedGame = true;
                try { if (!AppDomain.CurrentDomain.GetAssemblies().Any(a => a.GetName().Name == "Game")) Assembly.Load("Game"); }
                catch (Exception) { }
            }
            Assembly[] asms = AppDomain.CurrentDomain.GetAssemblies();
            if (types == null || (!types.ContainsKey(name) && typesFrom != asms.Length))
            {
                types = new Dictionary<string, Type>();
                typesFrom = asms.Length;
                Assembly me = typeof(Component).Assembly;
                foreach (Assembly a in asms.OrderBy(a => a == me ? 0 : a.GetName().Name == "Game" ? 1 : 2))
                {
                    if (a != me && !a.GetReferencedAssemblies().Any(r => r.Name == me.GetName().Name)) continue;
                    Type[] ts;
                    try { ts = a.GetTypes(); } catch (ReflectionTypeLoadException e) { ts = e.Types.Where(x => x != null).ToArray(); }
                    foreach (Type t in ts)
                        if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition && !types.ContainsKey(t.Name)) types[t.Name] = t;
                }
            }
            return types.TryGetValue(name, out Type hit) ? hit : null;
        }
    }

    // Reads synchronously: file:// paths, jar:file://<X>!/assets/<rest> as <X>/StreamingAssets/<rest>; no network.
    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly byte[] data;
        public WWW(string url)
        {
            this.url = url;
            string file = null;
            int bang = url.IndexOf("!/assets/", StringComparison.Ordinal);
            if (url.StartsWith("jar:file://") && bang > 0) file = url.Substring(11, bang - 11) + "/StreamingAssets/" + url.Substring(bang + 9);
            else if (url.StartsWith("file://")) file = url.Substring(7);
            // Any URL that is not a file URL fails at once with this error, whereas Unity's WWW
            // would make the network request.
            if (file == null) error = "network unavailable";
            else
                try { data = File.ReadAllBytes(file); }
                catch (Exception e) { error = e is FileNotFoundException || e is DirectoryNotFoundException ? "Couldn't open file " + file : e.Message; }
        }
        public string url { get; }
        public string error { get; }
        public bool isDone => true;
        public byte[] bytes => data ?? new byte[0];
        public string text => data == null ? "" : TextAsset.Decode(data);
        public override bool keepWaiting => !isDone;
        public void Dispose() { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name { get; internal set; } }

    // No scene is written: loading one just completes.
    public static class SceneManager
    {
        internal static string activeName = "Main";
        /// <summary>
        /// Only the active name changes and the operation is already done, whereas Unity loads the
        /// scene's objects.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName) { activeName = sceneName; return new AsyncOperation(); }
        public static void LoadScene(string sceneName) { activeName = sceneName; }
        public static Scene GetActiveScene() => new Scene { name = activeName };
    }
}
