// Stand-in for the Unity player loop (message dispatch, frame order, deferred Destroy), for running the scripts headless.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class EngineHooks
    {
        internal static Action<float> FixedStep;
        internal static Action<float> LateTick;
        internal static Action Reset;
    }

    public static class PlayerLoop
    {
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, double>> pendingDestroy = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        public static readonly List<Exception> Exceptions = new List<Exception>();
        public static bool InFrame { get; private set; }

        public static void Frame(float dt)
        {
            InFrame = true;
            try
            {
                Time.BeginFrame(dt);
                Input.BeginFrame();
                RunStarts();
                float fdt = Time.fixedDeltaTime;
                while (fdt > 0 && Time.fixedTimeD + fdt <= Time.timeD + 1e-6)
                {
                    Time.fixedTimeD += fdt;
                    Time.inFixed = true;
                    Each("FixedUpdate");
                    EngineHooks.FixedStep?.Invoke(fdt);
                    Time.inFixed = false;
                    RunStarts();
                }
                Each("Update");
                Coroutines.Tick();
                EngineHooks.LateTick?.Invoke(Time.deltaTime);
                Each("LateUpdate");
                GUI.BeginPass();
                // OnGUI is sent once per frame in a single pass here, while Unity calls it several
                // times per frame, once for each GUI event such as layout and repaint.
                Each("OnGUI");
                GUI.EndPass();
                ProcessDestroys();
                SceneManagement.SceneManager.ProcessPending();
                Input.EndFrame();
            }
            finally { Time.inFixed = false; InFrame = false; }
        }

        public static void Reset()
        {
            foreach (var go in GameObject.allLive.ToArray())
                if (!go.destroyed && go.transformRef.parentRef == null) DestroyNow(go);
            GameObject.allLive.Clear();
            behaviours.Clear();
            Coroutines.all.Clear();
            pendingDestroy.Clear();
            Time.Reset();
            Input.Reset();
            GUI.Reset();
            Gizmos.Reset();
            SceneManagement.SceneManager.Reset();
            Resources.ClearCache();
            PlayerPrefs.Unload();
            Application.lastURL = null;
            EngineHooks.Reset?.Invoke();
            Exceptions.Clear();
        }

        public static void BroadcastAll(string message, object arg = null)
        {
            foreach (var go in GameObject.allLive.ToArray())
                go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
        }

        static void RunStarts()
        {
            for (int pass = 0; pass < 16; pass++)
            {
                bool any = false;
                foreach (var mb in behaviours.ToArray())
                {
                    if (mb.destroyed || mb.started || !mb.onEnabled) continue;
                    mb.started = true; any = true;
                    Send(mb, "Start", null, false);
                }
                if (!any) break;
            }
        }

        static void Each(string message)
        {
            foreach (var mb in behaviours.ToArray())
                if (!mb.destroyed && mb.started && mb.onEnabled) Send(mb, message, null, false);
        }

        internal static void Register(Component c)
        {
            if (c is MonoBehaviour mb) behaviours.Add(mb);
        }

        internal static void Activate(Component c)
        {
            if (c.destroyed || c.go == null || !c.go.live) return;
            if (!c.awoken)
            {
                c.awoken = true;
                c.EngineAwake();
                Send(c, "Awake", null, false);
            }
            if (c.destroyed || c.onEnabled || !c.EnabledFlag || !c.go.activeInHierarchy) return;
            c.onEnabled = true;
            c.EngineEnable();
            Send(c, "OnEnable", null, false);
        }

        internal static void Deactivate(Component c)
        {
            if (!c.onEnabled) return;
            c.onEnabled = false;
            c.EngineDisable();
            Send(c, "OnDisable", null, false);
        }

        internal static void SyncTree(Transform root)
        {
            if (!root.go.live) return;
            var list = new List<Transform>();
            Collect(root, list);
            foreach (var t in list)
            {
                var go = t.go;
                if (go.destroyed || !go.live) continue;
                bool active = go.activeInHierarchy;
                foreach (var c in go.components.ToArray())
                {
                    if (active) Activate(c);
                    else
                    {
                        Deactivate(c);
                        if (c is MonoBehaviour mb) mb.StopAllCoroutines();
                    }
                }
            }
        }

        internal static void Collect(Transform t, List<Transform> list)
        {
            list.Add(t);
            foreach (var c in t.children) Collect(c, list);
        }

        internal static void QueueDestroy(Object obj, float t)
        {
            pendingDestroy.Add(new KeyValuePair<Object, double>(obj, Time.timeD + Math.Max(0, t)));
        }

        static void ProcessDestroys()
        {
            for (int guard = 0; guard < 64; guard++)
            {
                var due = new List<Object>();
                for (int i = 0; i < pendingDestroy.Count; i++)
                    if (pendingDestroy[i].Value <= Time.timeD + 1e-7) { due.Add(pendingDestroy[i].Key); pendingDestroy.RemoveAt(i--); }
                if (due.Count == 0) break;
                foreach (var o in due) if (!o.destroyed) DestroyNow(o);
            }
            behaviours.RemoveAll(b => b.destroyed);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                var list = new List<Transform>();
                Collect(go.transformRef, list);
                foreach (var t in list) foreach (var c in t.go.components.ToArray()) Deactivate(c);
                foreach (var t in list)
                    foreach (var c in t.go.components.ToArray())
                        if (c.awoken && !c.destroyed) { c.EngineDestroy(); Send(c, "OnDestroy", null, false); }
                foreach (var t in list)
                {
                    t.go.destroyed = true;
                    foreach (var c in t.go.components) { c.destroyed = true; if (c is MonoBehaviour mb) mb.StopAllCoroutines(); }
                    if (t.go.live) RemoveRef(GameObject.allLive, t.go);
                }
                if (go.transformRef.parentRef != null) RemoveRef(go.transformRef.parentRef.children, go.transformRef);
                go.transformRef.parentRef = null;
            }
            else if (obj is Component c)
            {
                if (c is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
                Deactivate(c);
                if (c.awoken) { c.EngineDestroy(); Send(c, "OnDestroy", null, false); }
                c.destroyed = true;
                if (c is MonoBehaviour mb) mb.StopAllCoroutines();
                if (c.go != null) RemoveRef(c.go.components, c);
            }
            else
            {
                if (obj is ScriptableObject) { Send(obj, "OnDisable", null, false); Send(obj, "OnDestroy", null, false); }
                obj.destroyed = true;
            }
        }

        internal static void RemoveRef<T>(List<T> list, T item) where T : class
        {
            int i = list.FindIndex(x => ReferenceEquals(x, item));
            if (i >= 0) list.RemoveAt(i);
        }

        internal static bool Send(Object target, string message, object arg, bool hasArg)
        {
            var m = FindMethod(target.GetType(), message, hasArg ? 1 : 0);
            if (m == null) return false;
            // The return value is dropped, so a message method declared to return IEnumerator,
            // such as Start, only creates its enumerator and its body never runs, while Unity
            // starts such a method as a coroutine.
            Call(m, target, hasArg ? new[] { arg } : null);
            return true;
        }

        static bool IsEngineBase(Type t) =>
            t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component) || t == typeof(ScriptableObject) || t == typeof(Object) || t == typeof(object);

        // Most-derived declaration wins, private included (Unity message lookup).
        internal static MethodInfo FindMethod(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            if (methods.TryGetValue(key, out var found)) return found;
            for (var t = type; t != null && !IsEngineBase(t); t = t.BaseType)
            {
                MethodInfo best = null;
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (n == argc) { best = m; break; }
                    if (n <= 1 && best == null) best = m;
                }
                if (best != null) { found = best; break; }
            }
            methods[key] = found;
            return found;
        }

        internal static object Call(MethodInfo m, object target, object[] args)
        {
            var ps = m.GetParameters();
            if (ps.Length == 0) args = null;
            else if (args == null || args.Length != ps.Length)
            {
                var a = new object[ps.Length];
                for (int i = 0; i < a.Length; i++)
                    a[i] = args != null && i < args.Length ? args[i] : ps[i].ParameterType.IsValueType ? Activator.CreateInstance(ps[i].ParameterType) : null;
                args = a;
            }
            // A throwing message method is reported and skipped, and the caller goes on to the
            // next receiver, as Unity does after logging; here the exception is also stored in
            // Exceptions and written to standard error.
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Report(e.InnerException ?? e, target, m.Name); return null; }
        }

        internal static void Report(Exception ex, object context, string where)
        {
            Exceptions.Add(ex);
            string ctx = context is Object o ? o.GetType().Name + " on '" + SafeName(o) + "'" : context?.GetType().Name;
            if (Debug.On) Console.Error.WriteLine("Exception in " + where + " of " + ctx + ": " + ex);
            else
            {
                var st = ex.StackTrace?.Split('\n');
                Console.Error.WriteLine("Exception in " + where + " of " + ctx + ": " + ex.GetType().Name + ": " + ex.Message + (st != null && st.Length > 0 ? " |" + st[0].TrimEnd() : ""));
            }
        }
        static string SafeName(Object o) { try { return o.name; } catch { return "?"; } }
    }
}
