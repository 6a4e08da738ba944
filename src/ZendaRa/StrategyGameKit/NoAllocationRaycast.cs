/*
 * A raycast whose LayerMask property reads and writes the inherited layerMask field directly.
 */
using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    public class NoAllocationRaycast : BasicRaycast
    {
        public static RaycastHit2D EmptyRaycastHit = new RaycastHit2D();

        public override int LayerMask
        {
            get { return this.layerMask; }
            set { this.layerMask = value; }
        }
    }
}
