// Stand-in for the Unity player loop and scene loading, and the host's handle on them. The host (the
// example) registers a scene builder per build index, loads the first scene, presses keys and runs
// frames. Each frame runs, as Unity does: pending Start calls, Update, due Invokes, coroutines and
// OnGUI; then due delayed destroys and a requested scene load. Time is simulated, not waited for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Invocation { public MonoBehaviour target; public string method; public double due; }
        class Routine { public MonoBehaviour owner; public IEnumerator body; public object wait; public double left; public int frame; }

        /// <summary>Real seconds per simulated frame.</summary>
        public static float FrameTime = 0.02f;
        public static int FrameCount { get; private set; }
        public static int SceneIndex { get; private set; } = -1;
        public static string SceneName { get; private set; }
        /// <summary>Set once the game quits (Application.Quit or the activity's Quit): no frame runs after.</summary>
        public static bool Stopped { get; private set; }
        /// <summary>Exceptions the game threw in a callback; Unity logs them and goes on, and so does this.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        public static readonly List<string> OpenedUrls = new List<string>();

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static readonly List<KeyValuePair<string, string>> messages = new List<KeyValuePair<string, string>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static bool building;
        static int pendingLoad = -1;
        static AsyncOperation loading;
        static double clock;

        /// <summary>Forgets every object, scene, timer and saved value, as a fresh start of the player.</summary>
        public static void Reset()
        {
            foreach (var g in objects) Kill(g);
            objects.Clear(); scenes.Clear(); invokes.Clear(); routines.Clear(); destroys.Clear(); messages.Clear();
            keys.Clear(); pressed.Clear(); Errors.Clear(); OpenedUrls.Clear();
            pendingLoad = -1; loading = null; clock = 0; FrameCount = 0; SceneIndex = -1; SceneName = null; Stopped = false;
            Time.timeScale = 1; Time.fixedDeltaTime = 0.02f; Time.deltaTime = 0;
            PlayerPrefs.DeleteAll();
            AudioListener.volume = 1;
            QualitySettings.level = 0;
            Cursor.lockState = CursorLockMode.None;
            Gizmos.color = Color.white;
            Application.platform = RuntimePlatform.LinuxPlayer;
            Application.internetReachability = NetworkReachability.NotReachable;
            AndroidActivity.Calls.Clear();
            AndroidActivity.ContactUsControl = false;
        }

        public static void AddScene(int buildIndex, string name, Action build) { scenes[buildIndex] = new KeyValuePair<string, Action>(name, build); }

        /// <summary>Loads a scene at once, as the player does with the first scene.</summary>
        public static void LoadScene(int buildIndex) { DoLoad(buildIndex); }

        /// <summary>Marks a hierarchy built in a scene as a prefab asset: it takes no part in the frames, and Instantiate clones it.</summary>
        public static GameObject Prefab(GameObject root)
        {
            foreach (var g in root.Tree()) g.isAsset = true;
            return root;
        }

        /// <summary>The player presses (and releases) a key during the next frame.</summary>
        public static void PressKey(KeyCode key) { pressed.Add(key); }

        public static void Run(float seconds)
        {
            for (int i = 0, n = (int)Math.Round(seconds / FrameTime); i < n && !Stopped; i++) Frame();
        }

        /// <summary>Runs frames until the condition holds; false when it did not within the time.</summary>
        public static bool RunUntil(Func<bool> condition, float maxSeconds)
        {
            for (int i = 0, n = (int)Math.Round(maxSeconds / FrameTime); i < n && !Stopped; i++)
            {
                if (condition()) return true;
                Frame();
            }
            return condition();
        }

        /// <summary>Calls OnDrawGizmos on every live script, as the editor's scene view does.</summary>
        public static void DrawGizmos()
        {
            foreach (var c in Live().SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray()) Call(c, "OnDrawGizmos");
        }

        public static void Frame()
        {
            if (Stopped) return;
            FrameCount++;
            Time.deltaTime = FrameTime * Time.timeScale;
            clock += Time.deltaTime;
            keys.Clear();
            keys.UnionWith(pressed);
            pressed.Clear();

            foreach (var m in messages.ToArray())
            {
                messages.Remove(m);
                GameObject.Find(m.Key)?.SendMessage(m.Value);
            }
            StartPending();
            // Only Update runs in this pass. Unity also calls FixedUpdate and LateUpdate, and this
            // loop calls neither.
            foreach (var c in Live().SelectMany(g => g.components).ToArray())
            {
                if (!c || !c.gameObject.activeInHierarchy) continue;
                if (c is MonoBehaviour mb) { if (mb.enabled && mb.started) Call(mb, "Update"); }
                else if (!(c is Behaviour b) || b.enabled) c.Tick();
            }
            RunInvokes();
            RunRoutines();
            // OnGUI runs once per frame here. Unity calls it once per GUI event, so it usually
            // runs several times a frame.
            foreach (var mb in Live().SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray())
                if (mb && mb.enabled && mb.started && mb.gameObject.activeInHierarchy) Call(mb, "OnGUI");
            foreach (var d in destroys.Where(d => d.Value <= clock + 1e-6).ToArray())
            {
                destroys.Remove(d);
                Destroy(d.Key);
            }
            objects.RemoveAll(g => g.destroyed);

            if (loading != null)
            {
                loading.progress = Math.Min(1f, loading.progress + 0.25f);
                if (loading.progress >= 1f) pendingLoad = loading.buildIndex;
            }
            if (pendingLoad >= 0)
            {
                var done = loading;
                int index = pendingLoad;
                pendingLoad = -1;
                loading = null;
                DoLoad(index);
                if (done != null) done.isDone = true;
            }
            keys.Clear();
        }

        internal static void End() { Stopped = true; }

        internal static void RequestLoad(int buildIndex) { pendingLoad = buildIndex; }
        /// <summary>
        /// An unregistered scene name throws from First here. Unity logs an error and loads
        /// nothing.
        /// </summary>
        internal static void RequestLoad(string name) { pendingLoad = scenes.First(s => s.Value.Key == name).Key; }
        internal static AsyncOperation RequestLoadAsync(int buildIndex) { return loading = new AsyncOperation { buildIndex = buildIndex }; }

        /// <summary>Delivers a message to the named object at the start of the next frame, as UnitySendMessage does.</summary>
        internal static void SendNextFrame(string objectName, string method) { messages.Add(new KeyValuePair<string, string>(objectName, method)); }

        static void DoLoad(int index)
        {
            foreach (var g in objects.ToArray())
            {
                var root = g;
                while (!(root.transform.parent is null)) root = root.transform.parent.gameObject;
                if (!root.keepOnLoad) Kill(g);
            }
            objects.RemoveAll(g => g.destroyed);
            SceneIndex = index;
            SceneName = scenes[index].Key;
            building = true;
            try { scenes[index].Value(); }
            finally { building = false; }
            foreach (var g in objects.ToArray())
                foreach (var c in g.components.ToArray()) Awaken(c);
        }

        internal static void Register(GameObject g) { objects.Add(g); }

        internal static IEnumerable<GameObject> Live()
        {
            return objects.Where(g => !g.destroyed && !g.isAsset && g.activeInHierarchy);
        }

        internal static void Awaken(GameObject g)
        {
            foreach (var x in g.Tree().ToArray())
                foreach (var c in x.components.ToArray()) Awaken(c);
        }

        internal static void Awaken(Component c)
        {
            var go = c.gameObject;
            if (building || !(c is MonoBehaviour mb) || mb.awoken || !mb || go.isAsset || !go.activeInHierarchy) return;
            mb.awoken = true;
            // OnEnable is never sent here. Unity calls it right after Awake on an enabled script.
            Call(mb, "Awake");
        }

        static void StartPending()
        {
            while (true)
            {
                var due = Live().SelectMany(g => g.components).OfType<MonoBehaviour>().Where(m => m.awoken && !m.started && m.enabled).ToArray();
                if (due.Length == 0) return;
                foreach (var mb in due)
                {
                    if (!mb || mb.started) continue;
                    mb.started = true;
                    Call(mb, "Start");
                }
            }
        }

        /// <summary>
        /// No OnDisable or OnDestroy message is sent. Unity sends OnDestroy to each script of an
        /// object it destroys, including on a scene load.
        /// </summary>
        static void Kill(GameObject g)
        {
            g.destroyed = true;
            foreach (var c in g.components) c.destroyed = true;
        }

        /// <summary>
        /// Takes effect at once, as Unity's DestroyImmediate does, not at the end of the frame as
        /// Unity's deferred Destroy does.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                foreach (var g in go.Tree().ToArray()) Kill(g);
                go.transform.parent = null;
            }
            else if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        internal static void DestroyLater(Object obj, float t) { destroys.Add(new KeyValuePair<Object, double>(obj, clock + t)); }

        internal static void Invoke(MonoBehaviour target, string method, float time)
        {
            invokes.Add(new Invocation { target = target, method = method, due = clock + time });
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            invokes.RemoveAll(i => ReferenceEquals(i.target, target) && i.method == method);
        }

        internal static bool IsInvoking(MonoBehaviour target, string method)
        {
            return invokes.Any(i => ReferenceEquals(i.target, target) && i.method == method);
        }

        static void RunInvokes()
        {
            foreach (var i in invokes.Where(i => i.due <= clock + 1e-6).OrderBy(i => i.due).ToArray())
            {
                if (!invokes.Remove(i) || !i.target) continue;
                Call(i.target, i.method);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body, frame = FrameCount };
            if (Step(r)) routines.Add(r);
            return new Coroutine();
        }

        static bool Step(Routine r)
        {
            try
            {
                if (!r.body.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Report(e);
                return false;
            }
            r.wait = r.body.Current;
            r.left = r.wait is WaitForSeconds w ? w.seconds : r.wait is WaitForSecondsRealtime rt ? rt.seconds : 0;
            return true;
        }

        static void RunRoutines()
        {
            foreach (var r in routines.ToArray())
            {
                // Only a destroyed owner ends its routines here. Unity also stops a script's
                // coroutines when its object is deactivated.
                if (!r.owner) { routines.Remove(r); continue; }
                if (r.frame == FrameCount) continue;
                bool ready;
                // Any yielded value other than these three resumes on the next frame, including a
                // nested coroutine or IEnumerator. Unity waits for a nested coroutine to finish
                // first.
                if (r.wait is WaitForSeconds) ready = (r.left -= Time.deltaTime) <= 1e-6;
                else if (r.wait is WaitForSecondsRealtime) ready = (r.left -= FrameTime) <= 1e-6;
                else if (r.wait is AsyncOperation a) ready = a.isDone;
                else ready = true;
                if (ready && !Step(r)) routines.Remove(r);
            }
        }

        /// <summary>Calls a script's method by name, whatever its access, as Unity's messages do.</summary>
        internal static void Call(MonoBehaviour target, string name, object value = null, bool withValue = false)
        {
            var m = Method(target.GetType(), name, withValue && value != null ? 1 : 0);
            if (m == null) return;
            object[] args = null;
            if (m.GetParameters().Length == 1)
            {
                var type = m.GetParameters()[0].ParameterType;
                args = new[] { value == null || type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type) };
            }
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        static MethodInfo Method(Type type, string name, int arity)
        {
            var key = type.FullName + "." + name + "/" + arity;
            if (methods.TryGetValue(key, out var found)) return found;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
            {
                var candidates = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= 1).ToArray();
                found = candidates.FirstOrDefault(x => x.GetParameters().Length == arity) ?? candidates.FirstOrDefault();
            }
            return methods[key] = found;
        }

        static void Report(Exception e)
        {
            Errors.Add(e);
            Console.WriteLine("[exception] " + e);
        }

        /// <summary>Clones a hierarchy with its scripts' fields; references into the original point at the copy's own objects.</summary>
        internal static T Instantiate<T>(T original) where T : Object
        {
            var root = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var copy = CloneTree(root, null, map);
            copy.name = root.name + "(Clone)";
            foreach (var pair in map.ToArray())
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, map, typeof(Component));
            Awaken(copy);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
            g.transform.parent = parent;
            g.transform.position = source.transform.position;
            g.transform.eulerAngles = source.transform.eulerAngles;
            map[source] = g;
            map[source.transform] = g.transform;
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)Activator.CreateInstance(c.GetType());
                clone.gameObject = g;
                g.components.Add(clone);
                map[c] = clone;
            }
            foreach (var child in source.transform.children) CloneTree(child.gameObject, g.transform, map);
            return g;
        }

        // Copies the fields declared below `stop`, except the engine's own bookkeeping in MonoBehaviour.
        static void CopyFields(object source, object target, Dictionary<Object, Object> map, Type stop)
        {
            for (var t = source.GetType(); t != null && t != stop; t = t.BaseType)
            {
                if (t == typeof(MonoBehaviour)) continue;
                // Every instance field is copied, private ones included. Unity's Instantiate
                // carries over only serialized fields and leaves the rest at their initial values.
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(target, CloneValue(f.GetValue(source), map));
            }
        }

        static object CloneValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var mapped) ? mapped : o;
                case string _: return value;
                case Array a:
                    var array = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) array.SetValue(CloneValue(a.GetValue(i), map), i);
                    return array;
                case IList list when value.GetType().IsGenericType:
                    var copy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in list) copy.Add(CloneValue(item, map));
                    return copy;
            }
            var type = value.GetType();
            if (type.IsValueType) return value;
            // A UnityEvent comes back with no listeners at all. Unity drops only listeners added
            // at runtime and keeps those set in the editor.
            if (value is Events.UnityEventBase) return Activator.CreateInstance(type);
            if (!type.IsDefined(typeof(SerializableAttribute), false) || type.Assembly == typeof(object).Assembly) return value;
            var clone = Activator.CreateInstance(type);
            CopyFields(value, clone, map, typeof(object));
            return clone;
        }
    }

    public sealed class Coroutine { }
}
