// Stand-in for UnityEngine.GameObject (Unity engine), for running the scripts headless.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    /// <summary>
    /// Only part of Unity's GameObject is here: tag, CompareTag, Find, BroadcastMessage and the
    /// other SendMessage overloads are absent.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> allLive = new List<GameObject>();
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal Transform transformRef;
        [NonSerialized] internal bool activeSelfFlag = true;
        [NonSerialized] internal bool live;
        [NonSerialized] internal bool dontDestroy;
        [NonSerialized] int layerValue;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool live)
        {
            objName = name ?? "";
            transformRef = new Transform();
            transformRef.go = this;
            components.Add(transformRef);
            if (live) MakeLive();
        }

        internal void MakeLive()
        {
            if (live) return;
            live = true;
            allLive.Add(this);
            foreach (var c in components) PlayerLoop.Register(c);
        }

        public Transform transform => transformRef;
        public GameObject gameObject => this;
        /// <summary>
        /// Any int is stored here; Unity accepts only layers 0 to 31 and reports an error for
        /// others.
        /// </summary>
        public int layer { get => layerValue; set => layerValue = value; }
        public bool activeSelf => activeSelfFlag;
        public bool activeInHierarchy
        {
            get
            {
                for (var t = transformRef; t != null; t = t.parentRef)
                    if (!t.go.activeSelfFlag) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            activeSelfFlag = value;
            PlayerLoop.SyncTree(transformRef);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (rc.m_Type0 != null && GetComponent(rc.m_Type0) == null) AddComponent(rc.m_Type0);
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type.IsInstanceOfType(transformRef)) return transformRef;
                return ReplaceTransform(type);
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            Serial.InitDefaults(c);
            components.Add(c);
            if (live)
            {
                PlayerLoop.Register(c);
                if (activeInHierarchy) PlayerLoop.Activate(c);
            }
            return c;
        }

        internal Transform ReplaceTransform(Type type)
        {
            var old = transformRef;
            var t = (Transform)Activator.CreateInstance(type, true);
            t.go = this;
            t.CopyLocal(old);
            t.parentRef = old.parentRef;
            if (t.parentRef != null) t.parentRef.children[t.parentRef.children.IndexOf(old)] = t;
            t.children.AddRange(old.children);
            foreach (var ch in t.children) ch.parentRef = t;
            old.children.Clear();
            old.destroyed = true;
            components[components.IndexOf(old)] = t;
            transformRef = t;
            return t;
        }

        public T GetComponent<T>() { foreach (var c in components) if (c is T t && !c.destroyed) return t; return default; }
        public Component GetComponent(Type type) { foreach (var c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c; return null; }
        public T[] GetComponents<T>() { var l = new List<T>(); foreach (var c in components) if (c is T t && !c.destroyed) l.Add(t); return l.ToArray(); }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            var a = GetComponentsInChildren<T>(includeInactive);
            return a.Length > 0 ? a[0] : default;
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var l = new List<Component>();
            Collect(transformRef, typeof(T), includeInactive, l);
            var r = new T[l.Count];
            for (int i = 0; i < r.Length; i++) r[i] = (T)(object)l[i];
            return r;
        }
        static void Collect(Transform t, Type type, bool includeInactive, List<Component> l)
        {
            if (!includeInactive && !t.go.activeInHierarchy) return;
            foreach (var c in t.go.components) if (!c.destroyed && type.IsInstanceOfType(c)) l.Add(c);
            foreach (var ch in t.children.ToArray()) Collect(ch, type, includeInactive, l);
        }
        public T GetComponentInParent<T>() => GetComponentInParent<T>(false);
        public T GetComponentInParent<T>(bool includeInactive)
        {
            for (var t = transformRef; t != null; t = t.parentRef)
                if (includeInactive || t.go.activeInHierarchy)
                {
                    var c = t.go.GetComponent<T>();
                    if (c != null) return c;
                }
            return default;
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (destroyed || !activeInHierarchy) return;
            bool any = false;
            // Disabled MonoBehaviours are skipped in this stub; Unity also delivers SendMessage to
            // disabled scripts on an active GameObject.
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour mb && !c.destroyed && mb.enabled)
                    any |= PlayerLoop.Send(mb, methodName, value, true);
            if (!any && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

    }

    public class MissingReferenceException : Exception { public MissingReferenceException(string m) : base(m) { } }
}
