// Stand-in for UnityEngine.Rigidbody2D and RigidbodyType2D (Unity engine): a small body integrated each fixed step, for running the scripts headless.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic = 0, Kinematic = 1, Static = 2 }

    public sealed class Rigidbody2D : Component
    {
        internal static readonly List<Rigidbody2D> live = new List<Rigidbody2D>();
        [NonSerialized] internal Vector2 moved;
        [NonSerialized] Vector2 v, force;
        RigidbodyType2D type;
        float m = 1f;

        public RigidbodyType2D bodyType
        {
            get => type;
            set { type = value; if (value == RigidbodyType2D.Static) { v = Vector2.zero; force = Vector2.zero; } }
        }
        public Vector2 velocity { get => v; set { if (type != RigidbodyType2D.Static) v = value; } }
        public float rotation { get => transform.rotation.eulerAngles.z; set => transform.rotation = Quaternion.Euler(0, 0, value); }
        public float gravityScale { get; set; } = 1f;
        public float mass { get => m; set => m = Mathf.Max(value, 0.0001f); }
        /// <summary>
        /// Stored only: this stub has no angular motion, so the value never acts, unlike Unity,
        /// which uses angular drag to slow a body's spin.
        /// </summary>
        public float angularDrag { get; set; } = 0.05f;

        public void AddForce(Vector2 f) { if (type == RigidbodyType2D.Dynamic) force += f; }

        // Semi-implicit Euler like Box2D; kinematic bodies move by their velocity only.
        internal void Integrate(float dt)
        {
            moved = Vector2.zero;
            if (type == RigidbodyType2D.Static) return;
            if (type == RigidbodyType2D.Dynamic) v += (Physics2D.gravity * gravityScale + force / m) * dt;
            force = Vector2.zero;
            moved = v * dt;
        }

        internal override void EngineEnable() => live.Add(this);
        internal override void EngineDisable() { live.Remove(this); v = force = moved = Vector2.zero; }
    }
}
