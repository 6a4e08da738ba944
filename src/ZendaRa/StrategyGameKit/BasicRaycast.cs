/*
 * Describes a 2D probe ray tied to a Transform: RaycastType picks the direction, Extent offsets
 * the probe point in the transform's local frame, and Length backs the start off along the ray.
 * GetRaycastHit returns an empty hit here and is virtual for subclasses.
 */
using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// The ray starts Length behind the probe point (position + rotated Extent), reaching LookAhead past it.
    /// </summary>
    public class BasicRaycast
    {
        protected int layerMask;
        protected float length;

        public BasicRaycast()
        {
        }

        public virtual int LayerMask
        {
            get { return layerMask; }
            set { layerMask = value; }
        }

        public virtual float Length
        {
            get { return length; }
            set { length = value; }
        }

        public virtual bool Disabled { get; set; }

        public Transform Transform { get; set; }

        public float LookAhead { get; set; }

        public MyRaycastType RaycastType { get; set; }

        public Vector3 Extent { get; set; }

        public virtual Vector3 WorldPosition
        {
            get
            {
                Quaternion rotation = Transform.rotation;
                // E.g. position (0,0), identity rotation, Extent (0,-0.5), FOOT, Length 0.2: start
                // is (0,-0.5) - (0,-1)*0.2 = (0,-0.3).
                return Transform.position + rotation * Extent - rotation * GetDirection() * Length;
            }
        }

        public virtual Vector3 GetDirection()
        {
            switch (RaycastType)
            {
                case MyRaycastType.FOOT:
                    return new Vector3(0, -1, 0);
                case MyRaycastType.SIDE_LEFT:
                    return new Vector3(-1, 0, 0);
                case MyRaycastType.SIDE_RIGHT:
                    return new Vector3(1, 0, 0);
                // Any other type gives a zero direction, so the start falls on the probe point
                // itself.
                default:
                    return Vector3.zero;
            }
        }

        public virtual RaycastHit2D GetRaycastHit()
        {
            return new RaycastHit2D();
        }
    }
}
