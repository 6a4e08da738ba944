// Stand-in for UnityEngine.Transform and RectTransform (Unity engine), for running the scripts headless.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World = 0, Self = 1 }

    public class Transform : Component
    {
        [NonSerialized] internal Transform parentRef;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        [NonSerialized] internal Vector3 lpos;
        [NonSerialized] internal Quaternion lrot = Quaternion.identity;
        [NonSerialized] internal Vector3 lscale = Vector3.one;

        internal Transform() { }

        internal virtual void CopyLocal(Transform o) { lpos = o.lpos; lrot = o.lrot; lscale = o.lscale; }

        public Vector3 localPosition { get => lpos; set => lpos = value; }
        public Quaternion localRotation { get => lrot; set => lrot = value.normalized; }
        public Vector3 localScale { get => lscale; set => lscale = value; }

        public Vector3 position
        {
            get => parentRef != null ? parentRef.TransformPoint(lpos) : lpos;
            set => lpos = parentRef != null ? parentRef.InverseTransformPoint(value) : value;
        }
        public Quaternion rotation
        {
            get => parentRef != null ? parentRef.rotation * lrot : lrot;
            set => lrot = (parentRef != null ? Quaternion.Inverse(parentRef.rotation) * value : value).normalized;
        }
        public Vector3 lossyScale => parentRef != null ? Vector3.Scale(parentRef.lossyScale, lscale) : lscale;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                var m = Matrix4x4.TRS(lpos, lrot, lscale);
                return parentRef != null ? parentRef.localToWorldMatrix * m : m;
            }
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            var r = lpos + lrot * Vector3.Scale(lscale, p);
            return parentRef != null ? parentRef.TransformPoint(r) : r;
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (parentRef != null) p = parentRef.InverseTransformPoint(p);
            var v = Quaternion.Inverse(lrot) * (p - lpos);
            return new Vector3(Div(v.x, lscale.x), Div(v.y, lscale.y), Div(v.z, lscale.z));
        }
        static float Div(float a, float b) => b == 0 ? 0 : a / b;
        public Vector3 TransformDirection(Vector3 d) => rotation * d;
        public void Translate(Vector3 t, Space relativeTo)
        {
            if (relativeTo == Space.World) position += t;
            else position += TransformDirection(t);
        }
        public void Translate(float x, float y, float z, Space relativeTo) => Translate(new Vector3(x, y, z), relativeTo);

        public Transform parent { get => parentRef; set => SetParent(value, true); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, parentRef)) return;
            for (var a = p; a != null; a = a.parentRef) if (ReferenceEquals(a, this)) return;
            Vector3 wp = position, ws = lossyScale; Quaternion wr = rotation;
            if (parentRef != null) PlayerLoop.RemoveRef(parentRef.children, this);
            parentRef = p;
            p?.children.Add(this);
            if (worldPositionStays)
            {
                position = wp; rotation = wr;
                var ps = p != null ? p.lossyScale : Vector3.one;
                lscale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
            }
            if (p != null && go.dontDestroy) go.dontDestroy = false;
            PlayerLoop.SyncTree(this);
        }
        /// <summary>
        /// A root transform always reports sibling index 0 here, whereas Unity gives its position
        /// among the scene's root objects.
        /// </summary>
        public int GetSiblingIndex() => parentRef != null ? parentRef.children.FindIndex(x => ReferenceEquals(x, this)) : 0;

        public Transform Find(string n)
        {
            if (n == null) throw new ArgumentNullException(nameof(n));
            var t = this;
            foreach (var part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform hit = null;
                foreach (var c in t.children) if (!c.destroyed && c.go.name == part) { hit = c; break; }
                if (hit == null) return null;
                t = hit;
            }
            return t;
        }
    }

    public class RectTransform : Transform
    {
        [NonSerialized] internal Vector2 aMin = new Vector2(0.5f, 0.5f), aMax = new Vector2(0.5f, 0.5f), pivotV = new Vector2(0.5f, 0.5f), size = new Vector2(100, 100);

        internal override void CopyLocal(Transform o)
        {
            base.CopyLocal(o);
            if (o is RectTransform r) { aMin = r.aMin; aMax = r.aMax; pivotV = r.pivotV; size = r.size; }
        }

        Rect ParentRect => parentRef is RectTransform p ? p.rect : new Rect(0, 0, 0, 0);
        Vector2 AnchorRef
        {
            get
            {
                var pr = ParentRect;
                return new Vector2(pr.x + pr.width * Mathf.LerpUnclamped(aMin.x, aMax.x, pivotV.x), pr.y + pr.height * Mathf.LerpUnclamped(aMin.y, aMax.y, pivotV.y));
            }
        }
        public Vector2 anchoredPosition
        {
            get { var r = AnchorRef; return new Vector2(lpos.x - r.x, lpos.y - r.y); }
            set { var r = AnchorRef; lpos = new Vector3(value.x + r.x, value.y + r.y, lpos.z); }
        }
        public Vector2 anchorMin { get => aMin; set { var a = anchoredPosition; aMin = value; anchoredPosition = a; } }
        public Vector2 anchorMax { get => aMax; set { var a = anchoredPosition; aMax = value; anchoredPosition = a; } }
        public Vector2 pivot { get => pivotV; set { var a = anchoredPosition; pivotV = value; anchoredPosition = a; } }
        public Vector2 sizeDelta { get => size; set => size = value; }
        public Rect rect
        {
            get
            {
                var pr = ParentRect;
                var s = new Vector2(pr.width * (aMax.x - aMin.x) + size.x, pr.height * (aMax.y - aMin.y) + size.y);
                return new Rect(-pivotV.x * s.x, -pivotV.y * s.y, s.x, s.y);
            }
        }
        public Vector2 offsetMin
        {
            get => anchoredPosition - Vector2.Scale(size, pivotV);
            set
            {
                var d = value - offsetMin;
                size -= d;
                anchoredPosition += Vector2.Scale(d, Vector2.one - pivotV);
            }
        }
        public Vector2 offsetMax
        {
            get => anchoredPosition + Vector2.Scale(size, Vector2.one - pivotV);
            set
            {
                var d = value - offsetMax;
                size += d;
                anchoredPosition += Vector2.Scale(d, pivotV);
            }
        }
    }
}
