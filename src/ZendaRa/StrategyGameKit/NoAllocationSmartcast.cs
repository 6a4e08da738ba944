/*
 * Raycast that also holds an IMob. Length always returns 0.33 whatever was set. GetRaycastHit
 * returns the empty hit when disabled; otherwise it casts from the world position along the
 * direction rotated by the transform, for 0.33 plus LookAhead, against the layer mask.
 */
using UnityEngine;
using Helper;
namespace ZendaRa.StrategyGameKit
{
	public class NoAllocationSmartcast : NoAllocationRaycast, IRaycastColliderWithIMob
	{
		protected const float minFeetLength = 0.33f;
		protected IMob character;
		
		public IMob Mob
		{
			get{return character;}
			set{ character = value;} 
		}
		public override float Length{
			get{ return minFeetLength;}
			set{ length = value;}
		}

		public override RaycastHit2D GetRaycastHit()
		{			
			if(Disabled)
			{
				return EmptyRaycastHit;
			}
			
			Vector3 position = WorldPosition;
			Vector3 localDirection = GetDirection();
			
			Vector3 absDirection =  Transform.rotation *localDirection;
			float hypotenuseLength = Length + LookAhead;
			
			return Physics2D.Raycast(position, absDirection, hypotenuseLength, LayerMask);
		}
	}
}
