// Stand-in for Unity (no engine here): the player loop and scene/prefab loading Unity does natively, with the hook a host drives it by.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class UnityHost   // host hook, not a Unity member
    {
        public static float frameTime = 1f / 30f;
        public static bool quitRequested;

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
        static readonly Dictionary<string, GameObject> builtPrefabs = new Dictionary<string, GameObject>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static HashSet<KeyCode> keysNext = new HashSet<KeyCode>(), keysNow = new HashSet<KeyCode>();
        internal static int assetDepth, deferDepth, cloneDepth;
        internal static bool inFrame;
        static string pendingLevel;

        internal static event Action FrameStepped;
        internal static event Action WorldReset;

        internal class PendingInvoke { public MonoBehaviour target; public string method; public float due; }

        public static void RegisterScene(string name, Action build) => scenes[name] = build;
        public static void RegisterPrefab(string path, Func<GameObject> build) { prefabs[path] = build; builtPrefabs.Remove(path); }
        public static GameObject MakePrefab(Func<GameObject> build)
        {
            assetDepth++;
            try { return build(); }
            finally { assetDepth--; }
        }
        internal static GameObject LoadPrefab(string path)
        {
            if (builtPrefabs.TryGetValue(path, out GameObject go) && go != null) return go;
            if (!prefabs.TryGetValue(path, out Func<GameObject> build)) return null;
            return builtPrefabs[path] = MakePrefab(build);
        }

        public static void Wire(UnityEventBase ev, Object target, string method) => ev.persistent.Add(new UnityEventBase.PersistentCall { target = target, method = method });
        // a persistent call with a fixed argument set in the inspector (int, float, string, bool or Object)
        public static void Wire(UnityEventBase ev, Object target, string method, object argument) => ev.persistent.Add(new UnityEventBase.PersistentCall { target = target, method = method, argument = new[] { argument } });
        public static void PressKey(KeyCode key) => keysNext.Add(key);

        public static List<GameObject> SceneRoots()
        {
            var list = new List<GameObject>();
            foreach (GameObject go in objects)
                if (!go.destroyed && !go.isAsset && ReferenceEquals(go.transform._parent, null)) list.Add(go);
            return list;
        }

        internal static void LoadLevel(string name)
        {
            if (inFrame) { pendingLevel = name; return; }
            if (!scenes.TryGetValue(name, out Action build))
            {
                Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (GameObject go in SceneRoots())
                if (!go.dontDestroy) Life.DestroyNow(go);
            Application.loadedLevelName = name;
            deferDepth++;
            try { build(); }
            finally { deferDepth--; }
            if (deferDepth == 0) Life.Sweep();
        }

        public static void Step()
        {
            inFrame = true;
            Time.frameCount++;
            // Each Step advances time by exactly frameTime and never reads a real clock, unlike
            // Unity, where a frame's delta comes from the time the frame actually took.
            Time.elapsed += frameTime;
            keysNow = keysNext;
            keysNext = new HashSet<KeyCode>();

            Life.RunStarts();
            // FixedUpdate runs exactly once per Step here, whereas Unity runs it zero or more
            // times per frame on its own fixed timestep.
            Life.RunAll("FixedUpdate");
            // No LateUpdate pass follows Update here, unlike Unity, which calls LateUpdate on
            // enabled behaviours after all Update calls in a frame.
            Life.RunAll("Update");

            var due = invokes.FindAll(i => i.due <= Time.time + 1e-5f);
            due.Sort((a, b) => a.due.CompareTo(b.due));
            foreach (PendingInvoke i in due)
            {
                if (!invokes.Remove(i) || i.target.destroyed) continue;
                MethodInfo m = Life.Find(i.target.GetType(), i.method);
                if (m == null) Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
                else Life.Call(m, i.target, null);
            }

            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (c.owner.destroyed || !c.owner.go.activeInHierarchy) { c.done = true; continue; }
                if (c.waitFor != null && !c.waitFor.done || Time.frameCount < c.resumeFrame) continue;
                Life.Advance(c);
            }
            // Coroutines resume only in this single pass after Update, so any yield that is not a
            // Coroutine or an IEnumerator simply resumes on the next Step, unlike Unity, whose
            // WaitForFixedUpdate and WaitForEndOfFrame resume at other points of the frame.
            coroutines.RemoveAll(c => c.done);

            FrameStepped?.Invoke();

            while (destroyQueue.Count > 0)
            {
                Object[] list = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (Object o in list) Life.DestroyNow(o);
            }
            inFrame = false;
            if (pendingLevel != null)
            {
                string n = pendingLevel;
                pendingLevel = null;
                LoadLevel(n);
            }
            keysNow.Clear();
        }

        public static void Run(float seconds)
        {
            int n = (int)Math.Ceiling(seconds / frameTime - 1e-4);
            for (int i = 0; i < n; i++) Step();
        }

        public static void Reset()
        {
            foreach (GameObject go in SceneRoots()) Life.DestroyNow(go);
            foreach (GameObject go in objects.ToArray())
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects.Clear();
            builtPrefabs.Clear();
            pendingStart.Clear();
            destroyQueue.Clear();
            invokes.Clear();
            coroutines.Clear();
            keysNext.Clear();
            keysNow.Clear();
            pendingLevel = null;
            inFrame = false;
            Time.elapsed = 0;
            Time.frameCount = 0;
            Application.loadedLevelName = "";
            quitRequested = false;
            Resources.placeholders.Clear();
            PlayerPrefs.Load();
            WorldReset?.Invoke();
        }
    }

    // Unity's native lifecycle: messages found by name at any visibility, called in Unity's order.
    internal static class Life
    {
        static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo Find(Type type, string name)
        {
            if (cache.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return cache[(type, name)] = m;
        }

        internal static MethodInfo FindMessage(Type type, string name, object arg)
        {
            MethodInfo none = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg))) return m;
                    if (ps.Length == 0 && none == null) none = m;
                }
            return none;
        }

        internal static object Call(MethodInfo m, object target, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException.ToString()); return null; }
        }

        static void Run(MonoBehaviour b, string name)
        {
            MethodInfo m = Find(b.GetType(), name);
            if (m == null) return;
            object r = Call(m, b, null);
            if (r is IEnumerator e) b.StartCoroutine(e);
        }

        static bool LifeOn(GameObject go) => !go.isAsset && UnityHost.deferDepth == 0 && UnityHost.cloneDepth == 0;

        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour b && LifeOn(c.go) && c.go.activeInHierarchy) Enable(b);
        }
        internal static void Created(GameObject root)
        {
            if (LifeOn(root) && root.activeInHierarchy) ActivateTree(root.transform);
        }
        internal static void Sweep()
        {
            foreach (GameObject go in UnityHost.objects.ToArray())
                if (!go.destroyed && !go.isAsset && go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (c is MonoBehaviour b && !b.destroyed && go.activeInHierarchy) Enable(b);
        }

        static void Enable(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Run(b, "Awake");
                if (b.destroyed || !b.go.activeInHierarchy) return;
            }
            if (b._enabled && !b.enabledCalled)
            {
                b.enabledCalled = true;
                if (!b.startQueued) { b.startQueued = true; UnityHost.pendingStart.Add(b); }
                Run(b, "OnEnable");
            }
        }
        static void Disable(MonoBehaviour b)
        {
            if (!b.enabledCalled) return;
            b.enabledCalled = false;
            Run(b, "OnDisable");
        }

        static void ActivateTree(Transform t)
        {
            if (!t.go.activeSelfFlag) return;
            foreach (Component c in t.go.components.ToArray())
                if (c is MonoBehaviour b && !b.destroyed && t.go.activeInHierarchy) Enable(b);
            foreach (Transform ch in t.children.ToArray()) ActivateTree(ch);
        }
        static void DeactivateTree(Transform t)
        {
            foreach (Component c in t.go.components.ToArray())
                if (c is MonoBehaviour b)
                {
                    Disable(b);
                    b.StopAllCoroutines();
                }
            foreach (Transform ch in t.children.ToArray()) DeactivateTree(ch);
        }

        internal static void ActiveChanged(GameObject go, bool was)
        {
            if (go.isAsset || go.destroyed) return;
            bool now = go.activeInHierarchy;
            if (was == now) return;
            if (!now) DeactivateTree(go.transform);
            else if (LifeOn(go)) ActivateTree(go.transform);
        }
        internal static void EnabledChanged(MonoBehaviour b)
        {
            if (!LifeOn(b.go) || b.destroyed || !b.go.activeInHierarchy) return;
            if (b._enabled) Enable(b);
            else Disable(b);
        }

        internal static void RunStarts()
        {
            bool any = true;
            while (any)
            {
                any = false;
                foreach (MonoBehaviour b in UnityHost.pendingStart.ToArray())
                {
                    if (b.destroyed) { UnityHost.pendingStart.Remove(b); continue; }
                    if (!b.enabledCalled) continue;
                    UnityHost.pendingStart.Remove(b);
                    b.started = true;
                    any = true;
                    Run(b, "Start");
                }
            }
        }
        internal static void RunAll(string name)
        {
            var calls = new List<(MonoBehaviour, MethodInfo)>();
            foreach (GameObject go in UnityHost.objects)
                if (!go.destroyed && !go.isAsset)
                    foreach (Component c in go.components)
                        if (c is MonoBehaviour b && b.started && b.enabledCalled)
                        {
                            MethodInfo m = Find(b.GetType(), name);
                            if (m != null) calls.Add((b, m));
                        }
            foreach (var (b, m) in calls)
                if (!b.destroyed && b.enabledCalled) Call(m, b, null);
        }

        internal static void Advance(Coroutine c)
        {
            c.waitFor = null;
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.LogError(e.ToString()); c.done = true; return; }
            if (!more) { c.done = true; return; }
            object y = c.routine.Current;
            c.resumeFrame = Time.frameCount + 1;
            if (y is Coroutine co) c.waitFor = co;
            else if (y is IEnumerator e) c.waitFor = c.owner.StartCoroutine(e);
        }

        internal static IEnumerable<object> SceneObjects(Type type, bool includeInactive)
        {
            foreach (GameObject go in UnityHost.objects.ToArray())
            {
                if (go.destroyed || go.isAsset || !includeInactive && !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) yield return go;
                foreach (Component c in go.components.ToArray())
                    if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
            }
        }

        static void Subtree(Transform t, List<GameObject> list)
        {
            list.Add(t.go);
            foreach (Transform ch in t.children) Subtree(ch, list);
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed || o.dying) return;
            o.dying = true;
            if (o is GameObject go)
            {
                var all = new List<GameObject>();
                Subtree(go.transform, all);
                foreach (GameObject g in all)
                    foreach (Component c in g.components.ToArray())
                        if (c is MonoBehaviour b) Disable(b);
                foreach (GameObject g in all)
                    foreach (Component c in g.components.ToArray())
                        if (c is MonoBehaviour b && b.awoken && !b.dying) { b.dying = true; Run(b, "OnDestroy"); }
                go.transform._parent?.children.Remove(go.transform);
                go.transform._parent = null;
                foreach (GameObject g in all)
                {
                    g.destroyed = true;
                    foreach (Component c in g.components) c.destroyed = true;
                }
                UnityHost.objects.RemoveAll(g => g.destroyed);
                UnityHost.invokes.RemoveAll(i => i.target.destroyed);
            }
            else if (o is Transform)
                Debug.LogError("Destroying the transform component is not allowed, destroy the GameObject instead.");
            else if (o is Component comp)
            {
                if (comp is MonoBehaviour b)
                {
                    Disable(b);
                    if (b.awoken) Run(b, "OnDestroy");
                }
                comp.go.components.Remove(comp);
                comp.destroyed = true;
                UnityHost.invokes.RemoveAll(i => i.target.destroyed);
            }
            else o.destroyed = true;
        }
    }
}
