/*
 * Drives a computer-controlled archer that aims at the main character and shoots on a repeating
 * cycle. WantsAttack is polled, and on the first poll with the slot off cooldown it calls
 * SetShoot. SetShoot rolls hit or miss against the current precision and solves a launch angle
 * into shootVector and wantsAttackDir. Update then overrides the waist and arm bones, eases them
 * toward that direction and runs a prepare timer. When the timer expires, isStartAttack lets
 * WantsAttack return true, and Attack fires along shootVector. FinishAttack clears the flags and
 * gives the bones back to the animation, while a coroutine raises precision over time up to a cap.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;


namespace ZendaRa.StrategyGameKit
{
	public class ArcherAIAttack : Attacks {

		private Quaternion armRootBaseRotation = new Quaternion(0, 0, -0.9f, 0.9f);
		
		private Quaternion rightHandBaseRotation = new Quaternion(0, 0, -1, 0.21f);
		private Quaternion waistBaseRotation = new Quaternion(0, 0, -1, 0.21f);
		
		public static float TRIGER_GAP = 2f;

		private float prepareAnimationTimer;
		private float prepareAnimationTime;


		private float attackAnimationTimer;

		public const float MaxXGap = 1f;

		public const float MaxScreenBoundGap = 0.2f;

		public const float ForceFractor = 5;

		private int currSelectAttack;

		private bool isStartAttack;
		public Vector3 rightArmOrgPos;



		Character mainCharacter;
		float currPrecision;
		Vector3 wantsAttackDir;
		bool isStartPrepareAttack;
		bool isStartWillAttack;
		bool isInCantDo = false;

		SkeletonAnimation skelton;


		/// <summary>
		/// Unlike the base Attack, this skips StopAllCoroutines, so the UpdatePrecision coroutine
		/// started in Init keeps running across shots.
		/// </summary>
		public override void Attack() {
			DoAttack(attacks[currentAttack]);
		}

		public override Movement Init(Character character) {
			Movement movement = base.Init(character);
			// Only the listed skill id is looked up, and an id absent from the table is skipped.
			// WantsAttack reads slot 0 of the cooldown array, so it relies on this id being
			// present.
			attacks = new List<AttackData>();

			string[] skillsId = new string[]{ "1007"};

			for(int i=0; i<skillsId.Length; i++) {
				
				if (GameData.Instance.attackDataDictionary.ContainsKey(skillsId[i])) {
					AttackData attack = GameData.Instance.attackDataDictionary[skillsId[i]];
					attacks.Add(attack);
				}
			}

			
			coolDownTimes = new float[attacks.Count];
			
			coolDownTimes = new float[attacks.Count];
			// Every slot ends at 0, so the archer may shoot as soon as it is set up.
			for (int i = 0; i < coolDownTimes.Length; i++) {
				coolDownTimes[i] = attacks[i].coolDownTime;

				coolDownTimes[i] = 0;
			}
			// Slot 0 is preselected here, replacing the -1 that the base Init leaves.
			currentAttack = 0;



			mainCharacter = GameData.Instance.dataUnion.mainCharacter;


			// 计算精准度
			currPrecision = (int)character.NpcData.initialPrecision;
			// Stopping first keeps a second Init from running two precision ramps at once.
			StopAllCoroutines(); 
			StartCoroutine(UpdatePrecision());

			// The prepare time is counted in skeleton time, not real time; see Update.
			prepareAnimationTime = 0.8f;
			
			prepareAnimationTimer = prepareAnimationTime;


			skelton = GetComponentInChildren<SkeletonAnimation>();

			return movement;
		}


		/// <summary>
		/// Adds initialPrecision every addPrecisionInterval seconds, then clamps to lastPrecision
		/// and stops for good once that is reached. Example: initial 20 and last 70 give 20, 40,
		/// 60, then 70, and the loop ends.
		/// </summary>
		IEnumerator UpdatePrecision() {
			while(true) {
				yield return new WaitForSeconds(character.NpcData.addPrecisionInterval);
				currPrecision += character.NpcData.initialPrecision;
				if (currPrecision >= character.NpcData.lastPrecision ) {
					currPrecision = character.NpcData.lastPrecision;
					break;
				}
			}
		}



		/// <summary>
		/// Called after each hit roll in SetShoot. With a chance equal to precisionMissPercent,
		/// read as a fraction from 0 to 1, precision drops back to its starting value; 0.3 resets
		/// on about three hits in ten.
		/// </summary>
		public void ResetPrecision() {
			float currRandomRound = Random.Range(0f, 1f);
			if (currRandomRound <= GameData.Instance.gloabalConstantData.precisionMissPercent) {
				currPrecision = character.NpcData.initialPrecision;
			}

		}

		/// <summary>
		/// Polled repeatedly. The aim is computed once per cycle, on the first poll, and true comes
		/// back only after Update has run the prepare timer out and set isStartAttack.
		/// </summary>
		public override bool WantsAttack() {      
			if (!enabled) {
				return false;
			}

			if(character.isDontAttack) {  // 攻击cd
				return false;
			}

			if(character.Blood <= 0 ) {  // 血量已经为0
				return false;
			}
			
			
			// 可以技能攻击的直接使用技能攻击
			if (currentAttack >= 0  &&  coolDownTimes[currentAttack] <= 0) {   
				if( !isStartPrepareAttack) {  // 第一次准备射击
					SetShoot();		
					isStartPrepareAttack = true;
				}
					
				if(isStartAttack) {			
					
					return true;
				}
			}
			
			// 定身攻击
			if (currentAttack == -1 && coolDownTimes[0] <= 0) {   
				if( !isStartPrepareAttack) {  // 第一次准备射击
					isStartPrepareAttack = true;
					SetShoot();					
				}
				if(isStartAttack) {
					currentAttack = 0;
					return true;
				}
			}
			
			return false;
		}


		/// <summary>
		/// Runs the base bookkeeping first, which starts the slot cooldown and sets currentAttack
		/// to -1. It then rearms the prepare cycle with a full 0.8 second timer.
		/// </summary>
		public override void FinishAttack()
		{
			base.FinishAttack();
			
			
			character.State = CharacterState.Ground;

			isStartAttack = false;
			isStartPrepareAttack = false;
			prepareAnimationTimer = prepareAnimationTime;

			isStartWillAttack = false;





			// Returning the bones to Follow lets the animation drive the arm and waist again
			// instead of the aim rotation.
			character.characterPartController.rightArmBone.mode = SkeletonUtilityBone.Mode.Follow;
			character.characterPartController.waistBone.mode = SkeletonUtilityBone.Mode.Follow;
		}



		// 设置射弹的方向
		void SetShoot() {


			// The aim band runs from 0.4 above the target's head root down to its left foot.
			Vector3 upPos = mainCharacter.characterPartController.headRootBone.position + new Vector3(0, 0.4f, 0);
			Vector3 downPos = mainCharacter.characterPartController.leftFootRootBone.position;


			Vector3 shootPos = character.characterPartController.weaponShootPos.position;

			// 看看是否为攻击时候
			int precision = (int)currPrecision;
			// The int overload of Random.Range gives 0 to 99, so a precision of 60 hits on 60 of
			// the 100 values. A hit aims at a random point in the band.
			float roll = Random.Range(0, 100);
			if (roll < precision) {
				upPos = Vector3.Lerp(upPos, downPos, Random.Range(0f, 1f  ));
				ResetPrecision();

			} else {
				// A miss shifts the aim point sideways by a random amount, to one side in one
				// branch and to the other side in the other.
				int randomCount = Random.Range(0, 2); 
				float randomRange = (randomCount == 0 ? Random.Range(4f, 7f) : Random.Range(-5, -9));

				upPos += new Vector3(randomRange, 0, 0);

			}

			
			//  开始算射击的方向, 注意:射击的方向需要转换成
			Vector3 inialDir = Vector3.left;
			float attackSpeed = 15f;
			
			float acceleration =  -9.8f;
			
			// Gaps are shooter minus target, so a target to the left gives a positive xGap,
			// matching the leftward base direction.
			float xGap = shootPos.x - upPos.x;
			float yGap = shootPos.y -  upPos.y;			
			// Solves a·t² − t + (a + yGap/xGap) = 0 for t, the tangent of the launch angle at
			// speed 15 under gravity −9.8, taking the minus root, which is the flatter of the two
			// arcs. Example: a target 10 units left at equal height gives a ≈ −0.218 and t ≈
			// −0.229, about −12.9°. That turns Vector3.left to roughly (−0.975, 0.223), slightly
			// upward.
			float a = acceleration * xGap / (2 * attackSpeed * attackSpeed);
			float tanAlpha = (1 - Mathf.Sqrt(1 - 4 * a * ( a + yGap/xGap))) / (2 * a);
			float launchAngle = Mathf.Rad2Deg * Mathf.Atan( tanAlpha );
			Vector3 xyAttackDir = Quaternion.Euler(0, 0, launchAngle) * inialDir;

			this.wantsAttackDir = new Vector3(xyAttackDir.x, xyAttackDir.y, 0);


			// NaN means the aim point is out of reach at this speed, so the bow aims and the arrow
			// flies straight along Vector3.left.
			if (float.IsNaN(tanAlpha)) {
				Debug.Log("怪物给定攻击速度超出了范围");
				this.wantsAttackDir = inialDir;
				shootVector = inialDir*attackSpeed;

			} else {
				shootVector =  xyAttackDir*attackSpeed;
			}
			


			
		}




		/// <summary>
		/// A near-zero skeleton time scale freezes everything here, cooldowns included. Otherwise
		/// cooldowns tick before the pause and death check.
		/// </summary>
		void Update() {
			if (skelton.timeScale <= 0.001f) {
				return;
			
			}
			

			if (coolDownTimes != null) {
				for (int i = 0; i < coolDownTimes.Length; i++) {
					
					if (coolDownTimes[i] > 0) {						
						coolDownTimes[i] -= Time.deltaTime;
					}				
				}
			}


			if (TimeManager.Instance.IsPaused || character.State == CharacterState.Dead) {
				return;
			}


			// 角色开始攻击了
            if ( isStartPrepareAttack && !isStartWillAttack ) {
               // Entered once per cycle. Override makes the bones take the rotations written by
               // RotateBowAndArrow instead of the animation's.
               isStartWillAttack = true;

               character.State = CharacterState.PrepareAttack;
               character.characterPartController.rightArmBone.mode = SkeletonUtilityBone.Mode.Override;
               character.characterPartController.waistBone.mode = SkeletonUtilityBone.Mode.Override;
				            
            }
            if (  isStartWillAttack ) {
            	RotateBowAndArrow();

				if (prepareAnimationTimer > 0f) {
					// Scaled by the skeleton's time scale, so at 0.5 the 0.8 second prepare takes
					// 1.6 real seconds.
					prepareAnimationTimer -= Time.deltaTime * skelton.timeScale;
					if (prepareAnimationTimer <= 0f) {	
						character.State = CharacterState.Ground;
						
						isStartAttack = true;
					}
				}
	        }           
            
            	
		}





		/// <summary>
		/// Eases the waist so its up axis turns toward wantsAttackDir, and the right arm so its
		/// right axis does, with a further −10° twist. At 60 frames a second, the arm's rate of 25
		/// covers about 42% of the remaining turn each frame, and the waist's rate of 3 about 5%.
		/// Missing bones are skipped.
		/// </summary>
		void RotateBowAndArrow() {
			Quaternion destWaistRotation =   Quaternion.FromToRotation(Vector3.up, this.wantsAttackDir) ;
		    if (character.characterPartController.waistRootBone != null) {
		        character.characterPartController.waistRootBone.rotation = Quaternion.Lerp(character.characterPartController.waistRootBone.rotation, destWaistRotation, Time.deltaTime * 3 * skelton.timeScale);
		    }

			if (character.characterPartController.rightArmRootBone != null) {
				Quaternion destArmRotation =   Quaternion.FromToRotation(Vector3.right, this.wantsAttackDir) ;
				
				character.characterPartController.rightArmRootBone.rotation = Quaternion.Lerp(character.characterPartController.rightArmRootBone.rotation, destArmRotation * Quaternion.Euler(0, 0, -10), Time.deltaTime * 25 * skelton.timeScale);
			}
		}

		/// <summary>
		/// Same segment loop as the base version, but each arrow spawns at the weapon's shoot point
		/// with the shootVector set by SetShoot. Delays add up in order, so delays of 0.2 and 0.3
		/// launch the second arrow 0.5 seconds in.
		/// </summary>
		protected override IEnumerator LauchProjectile(string[] segmentArray, AttackData attackData)
		{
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
				
				Projectile.CreateProjectile(projectileData, character, character.characterPartController.weaponShootPos.position, shootVector, character.LastFacedDirection, attackData);
			   
			}

		}






	}
}
