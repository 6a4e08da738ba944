// Stand-in for UnityEngine.Collider2D, BoxCollider2D and CircleCollider2D (Unity engine): axis-aligned shapes, for running the scripts headless.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        internal static readonly List<Collider2D> live = new List<Collider2D>();

        public Vector2 offset { get; set; }
        public bool isTrigger { get; set; }
        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();

        // World shape: offset follows position, rotation and scale; extents are the axis-aligned bounds.
        internal Shape2D Shape()
        {
            var t = transform;
            Vector3 s = t.lossyScale;
            var sh = new Shape2D { c = t.TransformPoint(offset) };
            Extents(ref sh, new Vector2(Math.Abs(s.x), Math.Abs(s.y)));
            if (!sh.circle)
            {
                Vector3 ax = t.rotation * Vector3.right;
                float cs = Math.Abs(ax.x), sn = Math.Abs(ax.y);
                // A rotated box is tested as the larger upright box enclosing it, so its empty
                // corners can report hits that Unity's rotated box would miss.
                sh.h = new Vector2(cs * sh.h.x + sn * sh.h.y, sn * sh.h.x + cs * sh.h.y);
            }
            return sh;
        }
        internal virtual void Extents(ref Shape2D sh, Vector2 scale) { }

        internal override void EngineEnable() => live.Add(this);
        internal override void EngineDisable() => live.Remove(this);
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        internal override void Extents(ref Shape2D sh, Vector2 scale) => sh.h = Vector2.Scale(size, scale) * 0.5f;
    }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
        internal override void Extents(ref Shape2D sh, Vector2 scale)
        {
            sh.circle = true;
            float r = radius * Math.Max(scale.x, scale.y);
            sh.h = new Vector2(r, r);
        }
    }
}
