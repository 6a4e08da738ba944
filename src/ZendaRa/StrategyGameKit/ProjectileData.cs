using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    [System.Serializable]
    public class ProjectileData
    {

        public string id;
        public ProjectileType projectileType;// type of projectile
        public TargetType targetType;//to who
        public ProjectileRotateType projectileRotateType;// projectile rotate type
        public PassThroughType passThroughType;// whether  model can can go through obj
        public Vector3 projectileOffset;//ammo offset
        public Vector3 colliderStartOffset;//ammo collider start offset
        public BoxType boxType;// collider type
        public Vector2 boxSize;// collider size
        public float lauchAngle;// launch angle
        public Vector3 particleStartOffset;//lunch particle start place
        public float delayTime;// time to delay before generate ammo
        public float distance;// ammo and collider distance
        public float speed;// ammo speed
        
        public float parentShiftTime;
        public float parentShift;

        public string resourcePath;
        public string damageBoxs;
        public ToneType toneId;//tone when lauch
        public ParticleType launchEffectId;// particle when lauch
		public int maxPassiveNum;//monster can shoot a max num in scene
		/// <summary>
		/// attackValue and attackValue2 are the bounds of an opponent hit roll, truncated to a
		/// whole number. Equal values give fixed damage. Both fields are hidden from the inspector.
		/// </summary>
		[HideInInspector]
		public float attackValue; //attack damage
		[HideInInspector]
		public float attackValue2; //when attack damage is between two value
    }
}
