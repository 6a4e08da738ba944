/*
 * Base attack movement shared by the archers. It holds the attack slots, per-slot cooldowns that
 * count down each frame, the selected slot index (-1 for none), and the touch and readiness flags.
 * A cycle runs WantsAttack to pick a slot, Attack to launch it, and FinishAttack to start that
 * slot's cooldown and clear the selection. DoAttack splits a slot's '|' separated segments and
 * starts coroutines that spawn damage boxes with their effects, or projectiles, each after its own
 * delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace ZendaRa.StrategyGameKit
{
    public class Attacks : Movement
    {
        public const float MaxXGap = 1f;

		public const float MaxScreenBoundGap = 0.2f;
		public const float ForceFractor = 5;
        
		protected int basicAtttackIndex;
		public List<AttackData> attacks;
		
		protected bool attackReady;
		protected bool animationReady;
		
		protected int currentAttack;
		protected int attackFingerId;
		
		
		protected float[] coolDownTimes;
		protected float[] towerCoolDownTimes;
		protected float force;
		
		public Vector3 shootVector;


		public int AttackFingerId {
			get {
				return attackFingerId;
			}
		}
		
		
		public float[] CoolDownTimes {
			get {
				return coolDownTimes;
			}
		}
		
		public float[] TowerCoolDownTimes {
			get {
				return towerCoolDownTimes;
			}
		}
		
		
		/// <summary>
		/// With no slot selected, slot 0's animation is used, so attacks must not be empty.
		/// </summary>
		public override AnimationState AnimationState{
			get {
				if (currentAttack != -1) {
					return attacks[currentAttack].animation;
				} else {
					return attacks[0].animation;
				}
				
			}
		}
		
		/// <summary>
		/// Null while no slot is selected.
		/// </summary>
		public virtual AttackData CurrentAttackData {
			get {
				if (currentAttack != -1) {
					return attacks[currentAttack];
				}
				return null;
			}
		}
		
		public override Movement Init(Character character) {
			base.Init(character);
			
			// -1 marks that no finger and no slot are active.
			attackFingerId = -1;
			currentAttack = -1;
			attackReady = false;
			animationReady = false;
			
			return this;
		}
		
		void Update() {
			if (coolDownTimes != null) {
				for (int i = 0; i < coolDownTimes.Length; i++) {
					
					if (coolDownTimes[i] > 0) {						
						coolDownTimes[i] -= Time.deltaTime;
					}				
				}
			}
		}
		
		/// <summary>
		/// Makes every slot ready at once.
		/// </summary>
		public virtual void ResetSkillCD() {
			for (int i = 0; i < coolDownTimes.Length; i++) {
				coolDownTimes[i] = 0;
			}
		}
		
		
		public virtual bool WantsAttack() {      
			if (!enabled) {
				return false;
			}
			
			// Slots are checked in list order, so the lowest ready index wins. The readiness flags
			// and a lifted finger must also hold.
			for (int i = 0; i < attacks.Count; i++) {
				if (coolDownTimes[i] <= 0f && attackReady && attackFingerId == -1 && animationReady  ) {
					Debug.Log("attacks !!");
					currentAttack = i;
					return true;
				}
			}
			
			return false;
		}
		
		public virtual void AttackProcessStart() {
			
		}
		public virtual void AttackProcessStay() {
			
		}
		
		public virtual void AttackProcessEnd() {
			
		}
		
		
		public virtual void Attack() {
			// Cancels every coroutine on this component, including delayed segments still pending
			// from the last attack, before launching the new one.
			StopAllCoroutines();
			DoAttack( attacks[currentAttack]);
		}
		
		/// <summary>
		/// The cooldown starts at finish, not at launch, so a long attack delays its own reuse.
		/// </summary>
		public virtual void FinishAttack() {


			
			if (coolDownTimes != null && currentAttack != -1) {
				coolDownTimes[currentAttack] = attacks[currentAttack].coolDownTime;
			}
			
			currentAttack = -1;
			attackReady = false;



			animationReady = false;
			
			character.FinishedAttack();
		}
		
		
		/// <summary>
		/// Uses the camera distance as depth, so the screen point lands on the plane that far in
		/// front of the camera.
		/// </summary>
		protected Vector3 ScreenToWorld(Vector3 tAxis) {
			tAxis.z = CameraMove.Instance.CameraDistance;
			return CameraMove.Instance.MainCamera.ScreenToWorldPoint(tAxis);
		}

		
		public bool IsAttacking() {
			return !(attackFingerId == -1);
		}
		
	
		
		protected virtual void DoAttack(AttackData attackData) {
			switch(attackData.attackType) {
			case AttackType.SkillAttack:
			case AttackType.ContinuousAttack:
				break;
				
			// A passive attack is finished through the character's Attacks component before its
			// segments launch.
			case AttackType.PassiveAttack:
				character.Attacks.FinishAttack ();
				break;
				
			default:
				break;
			}
			
			
			
			// For example, "a|b" gives two segments, launched in order.
			string[] segmentArray = attackData.segments.Split('|');
			switch (attackData.propType) {
			case PropType.DamageBox:
				// Boxes and their effects run as two coroutines with separate delays. Each loop's
				// delays add up, so 0.2 then 0.3 places the second at 0.5 seconds.
				StartCoroutine(LauchDamageBox(segmentArray, attackData));
				StartCoroutine(PlayDamageBoxParticle(segmentArray));
				break;
			case PropType.Projectile:
				StartCoroutine(LauchProjectile(segmentArray, attackData));
				break;
			default:
				break;
			}
		}
		
		protected virtual IEnumerator LauchDamageBox(string[] segmentArray, AttackData attackData) {
			for (int i = 0; i < segmentArray.Length; i++) {
				
				string damageBoxId = segmentArray[i];
				DamageBoxData damageBoxData = GameData.Instance.explosionBoxDataDictionary[damageBoxId];
				
				if (damageBoxData.delayTime > 0) {
					yield return new WaitForSeconds(damageBoxData.delayTime);
				}
				
				if (damageBoxData.parentShift > 0) {
					character.PushCharacter(damageBoxData.parentShift, damageBoxData.parentShiftTime, character.LastFacedDirection);
				}
				
				// Boxes spawn at the character's right-side position, facing its last direction.
				DamageBox.CreateDamageBox(damageBoxData, character, character.RightSidesPosition,  character.LastFacedDirection, Vector3.zero, null, null, attackData);
				
			}
			
			
			
		}
		
		protected virtual IEnumerator PlayDamageBoxParticle(string[] segmentArray) {
			for (int i = 0; i < segmentArray.Length; i++) {
				
				string damageBoxId = segmentArray[i];
				DamageBoxData damageBoxData = GameData.Instance.explosionBoxDataDictionary[damageBoxId];
				if (damageBoxData.effectDelayTime > 0) {
					yield return new WaitForSeconds(damageBoxData.effectDelayTime);
				}
				
				
				
				ParticleManager.Instance.PlayEffect(damageBoxData.effectId, character.RightSidesPosition, character.transform, character.LastFacedDirection);
				
				
			}
			
		}
		
		
		protected virtual IEnumerator LauchProjectile(string[] segmentArray, AttackData attackData) {
			for (int i = 0; i < segmentArray.Length; i++) {
				
				string projectileId = segmentArray[i];
				ProjectileData projectileData = GameData.Instance.projectileDataDictionary[projectileId];
				if (projectileData.delayTime > 0) {
					yield return new WaitForSeconds(projectileData.delayTime);
				}
				
				if (projectileData.parentShift > 0) {
					character.PushCharacter(projectileData.parentShift, projectileData.parentShiftTime, character.LastFacedDirection);
				}
				
				
				
				ParticleManager.Instance.PlayEffect(projectileData.launchEffectId, character.RightSidesPosition, character.transform, character.LastFacedDirection );
				
				// The base spawns at the character's own position; both archer classes override
				// this with the weapon's shoot point.
				Projectile.CreateProjectile(projectileData, character, character.transform.position, shootVector, character.LastFacedDirection, attackData);
				
			}
			
			
			
		}
		

	}
}
