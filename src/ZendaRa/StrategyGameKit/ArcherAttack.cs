/*
 * Runs the player's archer, aimed by dragging a touch back from where it began and shooting on
 * release. Update reads the skill button and ticks both cooldown arrays. For each touch it records
 * the start point, turns the drag into a clamped shootVector while posing the bones, and on
 * release picks currentAttack from the selected slot and its cooldown. WantsAttack reports that
 * choice, and Attack pays for special arrows, fires and starts the cooldown. FinishAttack holds
 * the shooting pose for a time, and a ReleaseSkill handler starts tower cooldowns and may add a
 * buff.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;

namespace ZendaRa.StrategyGameKit
{
	public class ArcherAttack : Attacks {
		private Quaternion armRootBaseRotation = new Quaternion(0, 0, -0.9f, 0.9f);
		
		private Quaternion rightHandBaseRotation = new Quaternion(0, 0, -1, 0.21f);
		private Quaternion waistBaseRotation = new Quaternion(0, 0, -1, 0.21f);
		
		public static float TRIGER_GAP = 2f;

		
		private float prepareAnimationTimer;
		private float attackAnimationTimer;
		

		public const float MaxXGap = 1f;
		
		public const float MaxScreenBoundGap = 0.2f;
		public const float ForceFractor = 5;
		
		
		private int currSelectAttack;
		
		private bool isStartAttack;
		public Vector3 rightArmOrgPos;



		LineScript lineScript;
		Vector3 preTouchPos;
		float minDist = 0.1f;
		
		
		float preAttackLastTime;
		float preAttackTimer;

		bool isFinishAttack;

		SKillButtonInput skillInput;

		List<string> releaseSkill;
		
		bool isUseLine;



		public override Movement Init(Character character) {
			Movement movement = base.Init(character);
			attacks = new List<AttackData>();
			
			// normal attack

			
			Debug.Log("weaponData : " + character.WeaponData);
			// Attack slots follow the weapon's '|' separated skill ids in order. Ids missing from
			// the table are dropped, so later ids move down a slot.
			string[] attacksId = character.WeaponData.skillId.Split('|');
			for(int i=0; i<attacksId.Length; i++) {
				if (GameData.Instance.attackDataDictionary.ContainsKey(attacksId[i])) {
					AttackData attack = GameData.Instance.attackDataDictionary[attacksId[i]];
					
					attacks.Add(attack);
				}
			}


			coolDownTimes = new float[attacks.Count];
			for (int i = 0; i < coolDownTimes.Length; i++) {
				coolDownTimes[i] = attacks[i].coolDownTime;
				// Each slot ends at 0, so every arrow is ready at the start.
				coolDownTimes[i] = 0;
			}
			
			
			
			// load skill
			releaseSkill = new List<string>();
			// The unlocked ids are copied, then exchange-sorted by numeric value, so "1003",
			// "1002" becomes "1002", "1003". int.Parse throws on an id that is not a number.
			for (int i = 0; i < GameData.Instance.profileData.UnLockSkillIdList.Count; i++) {
				releaseSkill.Add(GameData.Instance.profileData.UnLockSkillIdList[i]);
			}
			// 重新排序： 小的在前大的在后
			for (int i = 0; i < releaseSkill.Count-1; i++) {
				for (int j = i+1; j < releaseSkill.Count; j++) {
					if (int.Parse(releaseSkill[i]) > int.Parse(releaseSkill[j])) {
						string temp = releaseSkill[i];
						releaseSkill[i] = releaseSkill[j];
						releaseSkill[j] = temp;
					}
				}
			}
			
			
			
			// Three tower slots, each ready at the start. The loop reads entries 13 to 15 of
			// attackDataList, so that list must hold at least 16 entries.
			towerCoolDownTimes = new float[3];
			for (int i = 0; i < towerCoolDownTimes.Length; i++) {
				towerCoolDownTimes[i] = GameData.Instance.attackDataList[i + 13].coolDownTime;
				towerCoolDownTimes[i] = 0;
			}
			
			
			
			// -1 means no shot is queued until a release picks a slot.
			currentAttack = -1;
			
			preAttackLastTime = GameData.Instance.gloabalConstantData.shootPoseLastTime;
			preAttackTimer = preAttackLastTime;
			
			
			lineScript = GetComponent<LineScript>();
			
			lineScript.SetLineShowDelay(GameData.Instance.gloabalConstantData.lineDelayTime);
			lineScript.Hidden();
			
			// The cast throws unless the character's input is a SKillButtonInput, which Update
			// reads every frame.
			skillInput = (SKillButtonInput)character.Input;

			// The guide-line preference is read once here, so a later change takes effect only on
			// the next Init.
			isUseLine =  GameData.Instance.profileData.IsUseGuideLine;
			
			
			return movement;
		}
		
		
		/// <summary>
		/// True once a release has left attackReady set, the finger lifted and a slot chosen.
		/// Clearing isFinishAttack stops the post-shot pose timer from handing the bones back
		/// mid-shot.
		/// </summary>
		public override bool WantsAttack() {      
			if (!enabled) {
				return false;
			}
			
			if (attackReady && attackFingerId == -1 && currentAttack >= 0  ) {
				isFinishAttack = false;
				return true;
			}
			
			return false;
		}
		
			
		
		public override void Attack() {
			// process cost
			if (currSelectAttack != 0 ) {
				// Cost is charged only when a special slot is selected and the release kept a
				// special slot. A release that fell back to slot 0 fires free.
				int tempCount = 0;
				if (currentAttack > 0) {
					// The coin price is the slot's coin cost times buyArrowEx. It is compared as a
					// float but deducted truncated, so a cost of 10 with buyArrowEx 1.5 costs 15
					// coins.
					float tempCoin = attacks[currentAttack].coinCost * GameData.Instance.gloabalConstantData.buyArrowEx;
					bool  isProcessSuccess = true; 
					// Slots 1, 2 and 3 each spend one stored charge of their own kind first; with
					// none left, coins are tried.
					switch(currentAttack){
						case 1:
							tempCount = GameData.Instance.profileData.StormSkillNum;
							if (tempCount > 0) {
								GameData.Instance.profileData.StormSkillNum--;		
							} else {
								isProcessSuccess = false;
							}

							break;
						case 2:
							tempCount = GameData.Instance.profileData.FireSkillNum;
							if (tempCount > 0) {
								GameData.Instance.profileData.FireSkillNum--;		
							} else {
								isProcessSuccess = false;
							}
							break;
						case 3:
							tempCount = GameData.Instance.profileData.IceSkillNum;
							if (tempCount > 0) {
								GameData.Instance.profileData.IceSkillNum--;		
							} else {
								isProcessSuccess = false;
							}
							break;
					}
					if (!isProcessSuccess ) {
						if (GameData.Instance.profileData.Coin >= tempCoin) {
							GameData.Instance.profileData.Coin -= (int)tempCoin;
						} else {
							// With neither charges nor coins, the shot is downgraded to a normal
							// arrow. It still fires, starts slot 0's cooldown and is counted, but
							// skips the skill-release callback.
							currentAttack = 0;
							base.Attack();
							if (coolDownTimes != null && currentAttack != -1) {
								coolDownTimes[currentAttack] = attacks[currentAttack].coolDownTime;
							}
							GameData.Instance.profileData.TotalShotNum++;
							return;
						}
					} 
				} else {
					Debug.Log("normal attack!!!!!");
				}
			}

			base.Attack();

			GameData.Instance.profileData.TotalShotNum++;

			// The cooldown starts when the arrow leaves, since FinishAttack here does not set it.
			if (coolDownTimes != null && currentAttack != -1) {
				coolDownTimes[currentAttack] = attacks[currentAttack].coolDownTime;
			}

 			// Fires for any slot other than 0, including a paid special arrow.
 			if (currentAttack != 0) {
				character.OnSkillAttackRelease();
			}

			
		}
		
		
	    /// <summary>
	    /// Raycasts the event system at the mouse position; any hit means a UI element lies under
	    /// the pointer.
	    /// </summary>
	    private static bool IsPointerOverUIObject() {
	        var eventDataCurrentPosition = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
	        eventDataCurrentPosition.pressPosition = Input.mousePosition;
	        eventDataCurrentPosition.position = Input.mousePosition;

	        List<UnityEngine.EventSystems.RaycastResult> results = new List<UnityEngine.EventSystems.RaycastResult>();
	        UnityEngine.EventSystems.EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
	        return results.Count > 0;
	    }
		
		void Update() {
			if (character == null) {
				return;
			}

			// isNormalAttack is false only when slot 1 is selected and ready, and it goes to the
			// line every frame with the shoot point and current shootVector. The slot read here is
			// last frame's, since currSelectAttack is updated further down.
			bool isNormalAttack = currSelectAttack == 1? false: true;
			if (CoolDownTimes != null &&  CoolDownTimes[currSelectAttack] > 0) {
				isNormalAttack = true;
			}
			if (character != null) {
				lineScript.SetPos(character.characterPartController.weaponShootPos.position, shootVector, 0.01f, isNormalAttack, 0.1f, 0.101f);
			}				
			
			
			// After FinishAttack, the shooting pose is held for shootPoseLastTime seconds. Then
			// the character returns to Ground with bones following the animation, and the timer is
			// rearmed for the next shot.
			if ( preAttackTimer > 0f && isFinishAttack )   {
				preAttackTimer -= Time.deltaTime;
				if (preAttackTimer <= 0) {
					isFinishAttack = false;
					character.State = CharacterState.Ground;
					character.characterPartController.rightArmBone.mode = SkeletonUtilityBone.Mode.Follow;
					character.characterPartController.waistBone.mode = SkeletonUtilityBone.Mode.Follow;

					preAttackTimer = preAttackLastTime;
				
				}
			}


			currSelectAttack = (int)skillInput.Skill;

			// update CD
			if (coolDownTimes != null) {
				for (int i = 0; i < coolDownTimes.Length; i++) {
					
					if (coolDownTimes[i] > 0) {						
						coolDownTimes[i] -= Time.deltaTime;
					}				
				}
			}

			// 塔防CD
			if (towerCoolDownTimes != null) {
				for (int i = 0; i < towerCoolDownTimes.Length; i++) {
					if (towerCoolDownTimes[i] > 0) {						
						towerCoolDownTimes[i] -= Time.deltaTime;
					}				
				}
			}
			
			// The cooldowns above tick even while paused or dead; only the touch handling stops.
			if (TimeManager.Instance.IsPaused || character.State == CharacterState.Dead) {
				return;
			}
			
			Vector3 currTouchPos = Input.mousePosition;
			float currDist = 0f;

			// Every touch is handled alike and marks the attack finger as 1 rather than by touch
			// id, so several fingers act on the same aim.
			for (int i = 0; i < Input.touchCount; i++) {
				Touch touch = Input.GetTouch(i);
				currTouchPos = ScreenToWorld(touch.position);
				if(character.characterPartController.leftArmRootBone == null)
					return;
				switch (touch.phase) {
				case TouchPhase.Began:


					// process ui 
					if (IsPointerOverUIObject() ) {
						// A touch starting over UI returns out of Update, so touches later in the
						// list are not handled this frame.
						return;
					}

					// Only the first touch to begin while no aim is active sets the anchor that
					// the drag is measured from.
					if (attackFingerId < 0) {
						preTouchPos = currTouchPos;
						attackFingerId = 1;
						
						attackAnimationTimer = -1f;
					}
					break;
				case TouchPhase.Moved:				
					// Drags within minDist (0.1 world units) of the anchor count as not ready, so
					// a tap alone never shoots.
					currDist = Vector2.Distance(currTouchPos, preTouchPos);
					if (currDist > minDist) {	
						if (isUseLine) {
							lineScript.Show();
							lineScript.SetPosShow(0, false);
						}
						

						attackReady = true;

						RotateBowAndArrow(currTouchPos);
					} else {
						attackReady = false;
						if (isUseLine) {
							lineScript.Hidden();
						}
					}
					break;

				case TouchPhase.Canceled:
				case TouchPhase.Ended:
					// A touch the system cancels ends the aim without a shot.
					if (touch.phase == TouchPhase.Canceled) {
						attackReady = false;
					}
					if (isUseLine) {
						lineScript.Hidden();

					}
					

					if (attackReady && attackFingerId >= 0) {
	
						
						// On release, a special slot still on cooldown falls back to the normal
						// arrow unless that is cooling down too. A normal arrow on cooldown leaves
						// -1, so nothing fires.
						if (coolDownTimes[currSelectAttack] > 0f  ) {
							if (currSelectAttack != 0 && coolDownTimes[0] <= 0f) {  //  定身不会打断攻击
								currentAttack = 0;
								Debug.Log("interval attacks !!");
							}  else {
								currentAttack = -1;
							}
						} else {
							currentAttack = currSelectAttack;
						}
						
					}
					// Release always frees the finger and returns the character to Ground with the
					// arm following the animation. The waist is handed back only by the post-shot
					// pose timer above.
					attackFingerId = -1;
					character.State = CharacterState.Ground;
					
					character.characterPartController.rightArmBone.mode = SkeletonUtilityBone.Mode.Follow;
					
					attackAnimationTimer = 0.1f;
					
					break;
				}
				
				
				// While the finger is down and nothing is queued, each Moved frame past minDist
				// re-aims and enters PrepareAttack once, overriding the bones. currDist is set
				// only in the Moved case, so other phases skip this.
				if (attackFingerId >= 0  && currentAttack == -1) {
					if (currDist > minDist) {
						RotateBowAndArrow(currTouchPos);
						if (character.State != CharacterState.PrepareAttack) {
							character.State = CharacterState.PrepareAttack;
							
							
							character.characterPartController.rightArmBone.mode = SkeletonUtilityBone.Mode.Override;
							character.characterPartController.waistBone.mode = SkeletonUtilityBone.Mode.Override;
							
							prepareAnimationTimer = GameData.Instance.playerAnimationConfig.prepareAttackDuration;
						}
					}
				}
			}
		}

		
		/// <summary>
		/// Unlike the base, this does not start a cooldown, since Attack already did. Instead it
		/// arms the post-shot pose timer.
		/// </summary>
		public override void FinishAttack()
		{
			currentAttack = -1;
			attackReady = false;
			animationReady = false;


			isFinishAttack = true;
			preAttackTimer = preAttackLastTime;
			
			character.FinishedAttack();

		}
		
		
		/// <summary>
		/// Turns the pull from finger to anchor into a launch vector: scaled by
		/// shootDragDistanceScale, with minForece added along it, then clamped between minForece
		/// and maxForece. Example: anchor (0,0), finger (−2,−1), scale 3 and minForece 5 give
		/// (10.47, 5.24), length 11.7. A maxForece of 10 shortens it to 10 along the same
		/// direction.
		/// </summary>
		private void RotateBowAndArrow(Vector3 fingerPosition) {
			float currForce = GameData.Instance.gloabalConstantData.shootDragDistanceScale;
			
			// 射击力度

			shootVector = (preTouchPos - fingerPosition)*currForce + (preTouchPos - fingerPosition).normalized*character.WeaponData.minForece  ;
					
			float realForce = 1;
		
			realForce = Mathf.Clamp(shootVector.magnitude, character.WeaponData.minForece, character.WeaponData.maxForece);
			shootVector = shootVector.normalized*realForce;

			force = shootVector.magnitude;
			
			
			// 最多是水平
			float angleBetweenTwoVector = Quaternion.FromToRotation(shootVector, Vector3.right).eulerAngles.z;
			if (angleBetweenTwoVector > 70 && angleBetweenTwoVector < 180) {
				shootVector  =  Quaternion.Euler(new Vector3(0, 0, -70)) * Vector3.right * force;

			} else if (angleBetweenTwoVector >=180 && angleBetweenTwoVector < 310) {
				shootVector  =  Quaternion.Euler(new Vector3(0, 0, 50)) * Vector3.right*force;

			}
			

			// A shot still pointing left is mirrored, and the bones keep their previous pose this
			// frame.
			if (shootVector.x < 0) {
				shootVector = -shootVector;
				return;
			}
			
			// The waist's down axis, and the arm's with a 110° twist, are turned along the shot;
			// these bones are written without a null check.
			Quaternion destWaistRotaion = Quaternion.FromToRotation(Vector3.down, shootVector);
			character.characterPartController.waistRootBone.rotation = destWaistRotaion;
			
			Quaternion destRightArmRotation = Quaternion.FromToRotation(Vector3.down, shootVector);
			character.characterPartController.rightArmRootBone.rotation = destRightArmRotation*Quaternion.Euler(0, 0, 110);


			Transform rightArmBaseTran = character.characterPartController.rightArmBase;
			Transform rightArmRootBoneTran = character.characterPartController.rightArmRootBone;
			// The arm root is drawn back from its base, opposite the shot, by a hundredth of the
			// force, so force 10 pulls it 0.1 units.
			rightArmRootBoneTran.position = rightArmBaseTran.position + (-shootVector.normalized)*(shootVector.magnitude/100);
			
			
		}
		
		
		protected override IEnumerator LauchProjectile(string[] segmentArray, AttackData attackData)
		{
			for (int i = 0; i < segmentArray.Length; i++) {
				
				string projectileId = segmentArray[i];
				
				
				
				ProjectileData projectileData = GameData.Instance.projectileDataDictionary[projectileId];


				// The damage range comes from the weapon's min and max attack values, written into
				// the projectile data before the delay.
				projectileData.attackValue =character.WeaponData.minAttackValue;			
				projectileData.attackValue2 =character.WeaponData.maxAttackValue;	


				
				if (projectileData.delayTime > 0) {
					yield return new WaitForSeconds(projectileData.delayTime);
				}
				
				if (projectileData.parentShift > 0) {
					character.PushCharacter(projectileData.parentShift, projectileData.parentShiftTime, character.LastFacedDirection);
				}
				
				
				
				ParticleManager.Instance.PlayEffect(projectileData.launchEffectId, character.RightSidesPosition, character.transform, character.LastFacedDirection );
				
				
				
				// Arrows spawn at the weapon's shoot point with the drag-derived shootVector.
				Projectile.CreateProjectile(projectileData, character, character.characterPartController.weaponShootPos.position, shootVector, character.LastFacedDirection, attackData);
				
			}
			
			
			
		}





		/// <summary>
		/// Subscribing here and unsubscribing in OnDisable keeps the handler registered only while
		/// the component is enabled.
		/// </summary>
		void OnEnable(){

			Singleton<XJEventManager>.Instance.AddListener (XJEventType.ReleaseSkill, ReleaseSkillEvent);
		}

		void OnDisable(){
			Singleton<XJEventManager>.Instance.RemoveListener (XJEventType.ReleaseSkill, ReleaseSkillEvent);
		}
		
		
		void ReleaseSkillEvent(object sender, System.EventArgs args) {
			Debug.Log ("release skill");
			SkillAttackType skillType = GameData.Instance.dataUnion.currReleaseSkillType;

			
			//遍历
			string skillString = string.Empty + ((int)skillType + 1001);
			for (int i = 0; i < releaseSkill.Count; i++) {
				if (releaseSkill[i] == skillString) {
					
					towerCoolDownTimes[(int)skillType - (int)SkillAttackType.Health] = GameData.Instance.attackDataDictionary[releaseSkill[i]].coolDownTime;
					
				}
				
			}	
			
			
			// The callback, buff lookup and sound below run whether or not the id was unlocked.
			// The buff table is keyed by the skill's segments string and must contain it.
			character.OnReleaseSkill();
			
			// set buff
			string segmentsId = GameData.Instance.attackDataDictionary[skillString].segments;
			BuffData tempBuffData = GameData.Instance.buffDataDictionary[segmentsId];
			
			switch (skillType) {
			case SkillAttackType.Health:
		 		AudioManager.Instance.PlayTone(ToneType.AddHealth);
				break;
			case SkillAttackType.Defense:
				AudioManager.Instance.PlayTone(ToneType.Shield);
				break;
			case SkillAttackType.AllKill:
				AudioManager.Instance.PlayTone(ToneType.AllKill);


				break;
			default:
				break;
			}
			
			switch (skillType) {
			case SkillAttackType.Health:
			case SkillAttackType.Defense:
				// Health and Defense each add a buff with the character as both source and target,
				// tagged with a fresh ContinuousAttack data object.
				AttackData tempAttackData = new AttackData();
				tempAttackData.attackType = AttackType.ContinuousAttack;
				BuffSystem.Instance.AddBuff(tempBuffData, this.character, this.character, tempAttackData, character.transform);
				break;
			default:
				break;
						
			}


		}
		
	}
}
