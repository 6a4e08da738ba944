// Stand-in for UnityEngine.Component, Behaviour, MonoBehaviour and coroutine types (Unity engine), for running the scripts headless.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        [NonSerialized] internal bool awoken, onEnabled, started;

        public GameObject gameObject => go;
        public Transform transform => go?.transformRef;
        public override string name { get => go != null ? go.name : objName; set { if (go != null) go.name = value; else objName = value; } }

        internal virtual bool EnabledFlag => true;
        // Engine hooks for engine components (physics, UI): called when Unity would send the matching message.
        internal virtual void EngineAwake() { }
        internal virtual void EngineEnable() { }
        internal virtual void EngineDisable() { }
        internal virtual void EngineDestroy() { }
        // Called on a fresh copy made by Instantiate after its fields were copied from the original.
        internal virtual void EngineCopied(Component original) { }

        public T GetComponent<T>() => go.GetComponent<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>(false);
        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>(false);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        [NonSerialized] internal bool enabledFlag = true;
        internal override bool EnabledFlag => enabledFlag;
        public bool enabled
        {
            get => enabledFlag;
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (go == null || !go.live || destroyed) return;
                if (value) { if (go.activeInHierarchy) PlayerLoop.Activate(this); }
                else PlayerLoop.Deactivate(this);
            }
        }
        public bool isActiveAndEnabled => enabledFlag && go != null && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public MonoBehaviour() { }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            return Coroutines.Start(this, routine);
        }
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = PlayerLoop.FindMethod(GetType(), methodName, value != null ? 1 : 0);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            var e = (IEnumerator)PlayerLoop.Call(m, this, m.GetParameters().Length == 1 ? new[] { value } : null);
            return e == null ? null : Coroutines.Start(this, e);
        }
        public void StopAllCoroutines() => Coroutines.StopAll(this);
    }

    public sealed class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour host;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal double resumeAt;
        internal Coroutine waitFor;
        internal bool done;
        internal int lastFrame = -1;
        internal Coroutine() { }
    }

    internal static class Coroutines
    {
        internal static readonly List<Coroutine> all = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour host, IEnumerator e)
        {
            if (host.go == null || host.destroyed || !host.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + host.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { host = host };
            c.stack.Push(e);
            all.Add(c);
            Step(c);
            return c;
        }

        internal static void StopAll(MonoBehaviour host)
        {
            foreach (var c in all) if (c.host == (object)host) c.done = true;
        }

        static void Step(Coroutine c)
        {
            c.lastFrame = Time.frameCount;
            while (!c.done)
            {
                if (c.stack.Count == 0) { c.done = true; return; }
                var e = c.stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { PlayerLoop.Report(ex, c.host, "coroutine"); c.done = true; return; }
                if (c.done) return;
                if (!more) { c.stack.Pop(); continue; }
                var y = e.Current;
                c.resumeAt = 0;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                if (y is WaitForSeconds w) c.resumeAt = Time.timeD + w.seconds;
                else if (y is Coroutine other) c.waitFor = other;
                // Any other yielded value, null included, simply resumes on the next frame's
                // coroutine pass after Update; this stub gives no other yield type its own timing.
                return;
            }
        }

        internal static void Tick()
        {
            foreach (var c in all.ToArray())
            {
                if (c.done) continue;
                if (c.host.destroyed || !c.host.go.activeInHierarchy) { c.done = true; continue; }
                if (c.lastFrame == Time.frameCount) continue;
                if (c.waitFor != null) { if (!c.waitFor.done) continue; c.waitFor = null; }
                if (Time.timeD + 1e-7 < c.resumeAt) continue;
                Step(c);
            }
            all.RemoveAll(c => c.done);
        }
    }
}
