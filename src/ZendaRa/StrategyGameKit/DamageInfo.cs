/*
 * Carries one hit from a damage box to a hurtbox: the box, causer velocity, projectile data and
 * attack data, to which the hurtbox adds the hit part and bone name.
 */
using UnityEngine;
using Helper;

namespace ZendaRa.StrategyGameKit
{
	//transferred between hurtboxes, used to knockback
    public class DamageInfo
    {
        
        private DamageBox damageBox;

		/// <summary>
		/// Box form; attackCharacter and damageAmount stay unset.
		/// </summary>
		public DamageInfo(DamageBox damageBox, Vector3 causerVelocity, ProjectileData projectileData , AttackData skillAttackData)
        {
			this.damageBox = damageBox;
            this.damageCauserVelocity = causerVelocity;
            this.ProjectileData = projectileData;
			this.skillAttackData = skillAttackData;
        }
		/// <summary>
		/// Direct form with an attacker and amount; DamageBox stays null, while the hurtbox Damage
		/// methods read DamageBox and so take infos built with the box form.
		/// </summary>
		public DamageInfo(Character attackCharacter, float damageAmount , AttackData skillAttackData)
        {
			this.attackCharacter = attackCharacter;
			this.damageAmount = damageAmount;
			this.skillAttackData = skillAttackData;
        }

        public DamageBox DamageBox
        {
            get
            {
                return damageBox;
            }
        }
		public virtual CharacterPart CharacterPart {get; set;}
		public virtual string BoneName{ get; set;}
        public virtual ProjectileData ProjectileData { get; set; }	
		public virtual Vector3 damageCauserVelocity {get;set;}
		public virtual AttackData skillAttackData {get;set;}
		public virtual Character attackCharacter {get;set;}
		public virtual float damageAmount {get;set;}
    }
}
