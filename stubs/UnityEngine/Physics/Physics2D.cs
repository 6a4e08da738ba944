// Stand-in for UnityEngine.Physics2D and RaycastHit2D (Unity engine): a small 2D simulation and queries, for running the scripts headless.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public float fraction { get; internal set; }
    }

    // A collider's world shape: centre, half extents (circle: radius in h.x).
    internal struct Shape2D
    {
        public Vector2 c, h;
        public bool circle;
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0f, -9.81f);
        static HashSet<long> touching = new HashSet<long>();

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register()
        {
            EngineHooks.FixedStep += Simulate;
            EngineHooks.Reset += () => { touching.Clear(); Collider2D.live.Clear(); Rigidbody2D.live.Clear(); };
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var hits = new RaycastHit2D[1];
            Cast(new Shape2D { c = origin, circle = true }, direction, distance, hits, layerMask);
            return hits[0];
        }

        /// <summary>
        /// The angle argument is ignored, so the box is always swept upright, where Unity rotates
        /// it by angle degrees.
        /// </summary>
        public static int BoxCastNonAlloc(Vector2 origin, Vector2 size, float angle, Vector2 direction, RaycastHit2D[] results, float distance, int layerMask)
            => Cast(new Shape2D { c = origin, h = size * 0.5f }, direction, distance, results, layerMask);

        public static int CircleCastNonAlloc(Vector2 origin, float radius, Vector2 direction, RaycastHit2D[] results, float distance, int layerMask)
            => Cast(new Shape2D { c = origin, h = new Vector2(radius, radius), circle = true }, direction, distance, results, layerMask);

        static bool Usable(Collider2D c) => c != null && c.enabled && c.gameObject.activeInHierarchy;

        // Sweeps the shape along direction*distance (0 = overlap test); hits sorted by distance, triggers included.

        static int Cast(Shape2D a, Vector2 direction, float distance, RaycastHit2D[] results, int layerMask)
        {
            Vector2 dir = direction.normalized;
            if (float.IsInfinity(distance)) distance = 1e6f;
            Vector2 d = dir * distance;
            var found = new List<RaycastHit2D>();
            foreach (var c in Collider2D.live.ToArray())
            {
                if (!Usable(c) || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                Shape2D b = c.Shape();
                float t = Sweep(a, d, b);
                if (t < 0) continue;
                found.Add(new RaycastHit2D { collider = c, fraction = t });
            }
            found.Sort((x, y) => x.fraction.CompareTo(y.fraction));
            int count = Math.Min(found.Count, results.Length);
            for (int i = 0; i < count; i++) results[i] = found[i];
            return count;
        }

        static Vector2 Closest(Shape2D b, Vector2 p)
        {
            if (b.circle)
            {
                Vector2 off = p - b.c;
                return off.magnitude <= b.h.x ? p : b.c + off.normalized * b.h.x;
            }
            return new Vector2(Mathf.Clamp(p.x, b.c.x - b.h.x, b.c.x + b.h.x), Mathf.Clamp(p.y, b.c.y - b.h.y, b.c.y + b.h.y));
        }

        static bool Overlap(Shape2D a, Shape2D b)
        {
            if (a.circle && b.circle) return (a.c - b.c).magnitude < a.h.x + b.h.x;
            if (a.circle || b.circle)
            {
                Shape2D ci = a.circle ? a : b, bx = a.circle ? b : a;
                return (Closest(bx, ci.c) - ci.c).magnitude < ci.h.x;
            }
            return Math.Abs(a.c.x - b.c.x) < a.h.x + b.h.x && Math.Abs(a.c.y - b.c.y) < a.h.y + b.h.y;
        }

        // Fraction in [0,1] of the move d at which shape a first touches b, or -1.
        // Exact for boxes and circle pairs; a circle against a box sweeps as its bounding box.
        static float Sweep(Shape2D a, Vector2 d, Shape2D b)
        {
            if (Overlap(a, b)) return 0f;
            if (d.sqrMagnitude < 1e-12f) return -1f;
            if (a.circle && b.circle)
            {
                Vector2 f = a.c - b.c;
                float r = a.h.x + b.h.x, qa = Vector2.Dot(d, d), qb = 2 * Vector2.Dot(f, d), qc = Vector2.Dot(f, f) - r * r;
                float disc = qb * qb - 4 * qa * qc;
                if (disc < 0) return -1f;
                float t = (-qb - (float)Math.Sqrt(disc)) / (2 * qa);
                if (t < 0 || t > 1) return -1f;
                return t;
            }
            Vector2 h = a.h + b.h;
            float tin = 0f, tout = 1f;
            for (int i = 0; i < 2; i++)
            {
                float p = a.c[i] - b.c[i], dv = d[i];
                if (Math.Abs(dv) < 1e-9f) { if (Math.Abs(p) >= h[i]) return -1f; continue; }
                float t0 = (-h[i] - p) / dv, t1 = (h[i] - p) / dv;
                if (t0 > t1) { float s = t0; t0 = t1; t1 = s; }
                if (t0 > tin) tin = t0;
                tout = Math.Min(tout, t1);
                if (tin > tout) return -1f;
            }
            return tin;
        }

        static int Depth(Transform t) { int n = 0; for (; t.parent != null; t = t.parent) n++; return n; }

        static void Simulate(float dt)
        {
            // Bodies move parents first, so a dynamic child keeps its own world motion.
            var bodies = Rigidbody2D.live.ToArray();
            Array.Sort(bodies, (x, y) => Depth(x.transform).CompareTo(Depth(y.transform)));
            var start = new Vector3[bodies.Length];
            for (int i = 0; i < bodies.Length; i++) { start[i] = bodies[i].transform.position; bodies[i].Integrate(dt); }
            for (int i = 0; i < bodies.Length; i++)
                if (bodies[i].bodyType == RigidbodyType2D.Dynamic || bodies[i].moved != Vector2.zero)
                    bodies[i].transform.position = start[i] + (Vector3)bodies[i].moved;

            var cols = Collider2D.live.FindAll(Usable);
            var shapes = new Shape2D[cols.Count];
            var rbs = new Rigidbody2D[cols.Count];
            for (int i = 0; i < cols.Count; i++) { shapes[i] = cols[i].Shape(); rbs[i] = cols[i].attachedRigidbody; }
            var now = new HashSet<long>();
            var enters = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    // Only pairs with at least one trigger are tested: solid colliders pass
                    // through each other with no contact response and no OnCollisionEnter2D,
                    // unlike Unity's solver.
                    if (!cols[i].isTrigger && !cols[j].isTrigger) continue;
                    if (LayerMask.Ignored(cols[i].gameObject.layer, cols[j].gameObject.layer)) continue;
                    Rigidbody2D ra = rbs[i], rb = rbs[j];
                    if (ra == rb && ra != null) continue;
                    if ((ra == null || ra.bodyType == RigidbodyType2D.Static) && (rb == null || rb.bodyType == RigidbodyType2D.Static)) continue;
                    // Relative sweep over this step, so fast bodies don't pass through thin triggers.
                    Vector2 d = (ra != null ? ra.moved : Vector2.zero) - (rb != null ? rb.moved : Vector2.zero);
                    Shape2D a = shapes[i];
                    a.c -= d;
                    if (Sweep(a, d, shapes[j]) < 0) continue;
                    int x = cols[i].GetInstanceID(), y = cols[j].GetInstanceID();
                    long key = x < y ? ((long)x << 32) | (uint)y : ((long)y << 32) | (uint)x;
                    now.Add(key);
                    if (!touching.Contains(key)) enters.Add((cols[i], cols[j]));
                }
            touching = now;
            // Only enter messages are sent; OnTriggerStay2D and OnTriggerExit2D, which Unity also
            // sends, never occur in this stub.
            foreach (var (a, b) in enters)
            {
                if (!Usable(a) || !Usable(b)) continue;
                SendEnter(a, b);
                if (Usable(a) && Usable(b)) SendEnter(b, a);
            }
        }

        static void SendEnter(Collider2D self, Collider2D other)
        {
            self.gameObject.SendMessage("OnTriggerEnter2D", other, SendMessageOptions.DontRequireReceiver);
            var rb = self.attachedRigidbody;
            if (rb != null && rb.gameObject != self.gameObject)
                rb.gameObject.SendMessage("OnTriggerEnter2D", other, SendMessageOptions.DontRequireReceiver);
        }
    }
}
