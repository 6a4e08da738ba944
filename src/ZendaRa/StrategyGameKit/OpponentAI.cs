/*
 * Base enemy AI. Start chooses a skin based on the helmet: skin "0" plus an active head collider
 * when there is no helmet, otherwise the helmet's skin plus a hidden, detachable helmet sprite.
 * Decide removes the enemy once its body has fallen below y = -7 during disappearance. Killed
 * plays a death sound chosen by modelAction, switches the skeleton to ragdoll physics, tunes limb
 * masses and drops the weapon. It then applies impulses scaled by deathPower, which may knock the
 * head loose or split the body, and schedules destruction after monsterReturnTime. Model actions
 * "105" to "107" skip all helmet handling.
 */
using Spine.Unity;
using Spine.Unity.Modules;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ZendaRa.StrategyGameKit {
	public class OpponentAI : AI {
		public float bodyMass;
		public float bigLegMass;
		public float smallLegMass;

        private SkeletonRagdoll2D skeleton;
		private Transform skeletonRoot;

		protected Character mainCharacter;		
		private static Dictionary<string, int> masterCurrentSortingOrder;

		void OnEnable() {
		}

		void OnDisable() {
		}

		public override void Init(Character character) {
            base.Init(character);
            // The state is set to Ground first; the virtual Reset that follows caches the main
            // character, which Killed later needs for the head-hit threshold.
            character.State = CharacterState.Ground;
            this.Reset();
		}

		void Start() {
			// These model actions have no helmet setup, so Start returns before it touches skins
			// or colliders.
			if (character.NpcData.modelAction == "105" || character.NpcData.modelAction == "106" || character.NpcData.modelAction == "107") {
				return;
			}
			Transform helmet = null;
			// helmet stays null when there is no head bone; both branches below check for that
			// before using it.
			if (character.characterPartController.headRootBone != null) {
				helmet = character.characterPartController.headRootBone.Find("DropHelmet");
			}
			if (!character.IsHaveHelmet) {
				SkeletonAnimation skeletonAnim = character.transform.Find("body_skeleton").GetComponent<SkeletonAnimation>();
				// SetSlotsToSetupPose followed by Apply makes the skin change visible at once
				// instead of on the next animation update.
				skeletonAnim.Skeleton.SetSkin("0");
				skeletonAnim.Skeleton.SetSlotsToSetupPose();
				skeletonAnim.AnimationState.Apply(skeletonAnim.Skeleton);
				if (helmet != null) {
					helmet.gameObject.SetActive(false);
				}
				// Without a helmet the head collider is switched on, so the head can be hit
				// directly.
				character.transform.Find("collider/tou").gameObject.SetActive(true);
			}
			else {
				SkeletonAnimation skeleton = character.transform.Find("body_skeleton").GetComponent<SkeletonAnimation>();
				// helmetId must be a key of helmetDataDictionary, otherwise the Dictionary indexer
				// throws KeyNotFoundException.
				string helmetSkin = GameData.Instance.helmetDataDictionary[character.NpcData.helmetId].helmentSkin;
				skeleton.Skeleton.SetSkin(helmetSkin);
				skeleton.Skeleton.SetSlotsToSetupPose();
				skeleton.AnimationState.Apply(skeleton.Skeleton);
				if (helmet != null) {
					helmet.gameObject.SetActive(true);
					// The loose helmet gets the helmet texture but stays hidden; it is shown only
					// when DropHelmet detaches it.
					SpriteRenderer spriteRenderer = helmet.Find("sprite").GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = GameData.Instance.helmetDataDictionary[character.NpcData.helmetId].texture;
					helmet.Find("sprite").gameObject.SetActive(false);
				}
			}
		}

		public override void Reset() {
            mainCharacter = GameData.Instance.dataUnion.mainCharacter;
		}

        public override void Damaged(DamageInfo info) {
            // Acts only once blood is gone. It pushes the named bone at 100 times the damage
            // causer's velocity, and that bone must carry a Rigidbody2D.
            if (character.Blood <= 0) {
                string boneName = info.BoneName;
                Transform skeletonRoot1 = transform.Find("body_skeleton");
                Transform child = skeletonRoot1.Find(boneName);
                if (child != null) {
                    child.GetComponent<Rigidbody2D>().AddForce(info.damageCauserVelocity * 100);
				}
            }
        }

        public void UpdateMass() {
        }

        /// <summary>
        /// Removes the helmet skin, enables the head collider on the "Head" layer, and turns the
        /// loose helmet into a free dynamic body. Killed and DivideBoby may both call this. On a
        /// second call the helmet is already parented to the character rather than the head bone,
        /// so the lookup returns null and the method exits early. IsHaveHelmet is cleared only when
        /// a helmet object was found.
        /// </summary>
        public void DropHelmet() {
			if (character.NpcData.modelAction == "105" || character.NpcData.modelAction == "106" || character.NpcData.modelAction == "107") {
				return;
			}
			SkeletonAnimation skeleton = character.transform.Find("body_skeleton").GetComponent<SkeletonAnimation>();
            skeleton.Skeleton.SetSkin("0");
			skeleton.Skeleton.SetSlotsToSetupPose();
			skeleton.AnimationState.Apply(skeleton.Skeleton);
            character.transform.Find("collider/tou").gameObject.SetActive(true);
			character.transform.Find("collider/tou").gameObject.layer = LayerMask.NameToLayer("Head");
            Transform helmet = null;
			if (character.characterPartController != null && character.characterPartController.headRootBone != null) {
				helmet = character.characterPartController.headRootBone.Find("DropHelmet");
			}
			if (helmet == null) {
				return;
			}
			helmet.gameObject.layer = LayerMask.NameToLayer("Helmet");
			// Keeping the world position means the helmet starts falling from where it was drawn
			// on the head.
			helmet.SetParent(character.transform, true);
			Rigidbody2D helmentRb = helmet.GetComponent<Rigidbody2D>();
			helmentRb.bodyType = RigidbodyType2D.Dynamic;
			helmentRb.angularDrag = 3.0f;
			character.IsHaveHelmet = false;
			helmet.Find("sprite").gameObject.SetActive(true);
		}

		/// <summary>
		/// Pushes the weapon and disables its collider, replacing it with a fixed-size box. It then
		/// frees the hinge so the weapon falls away from the body.
		/// </summary>
		protected virtual void DropWeapon(Transform weapon) {
			Rigidbody2D weaponRb = weapon.GetComponent<Rigidbody2D>();
			weaponRb.AddForce(new Vector3(10f, 1f, 0f));
			weapon.GetComponent<Collider2D>().enabled = false;
			BoxCollider2D newc = weapon.gameObject.AddComponent<BoxCollider2D>();
			newc.size = new Vector2(0.278f, 1.0f);
			newc.offset = new Vector2(-0.083f, 0.0f);
			weapon.GetComponent<HingeJoint2D>().enabled = false;
		}

		/// <summary>
		/// Model "104" keeps its prefab masses. Otherwise ajusetMass[0] goes to the body, [1] to
		/// both thighs and [2] to both shins, and each shin hinge is limited to 0..90 degrees.
		/// Bones that are missing are skipped.
		/// </summary>
		protected virtual void UpdateMass(Transform skeletonRoot) {
			if (character.NpcData.modelAction == "104") {
				return;
			}
			Transform shenzi = skeletonRoot.transform.Find("shenzi");
			if (shenzi != null) {
				skeletonRoot.transform.Find("shenzi").GetComponent<Rigidbody2D>().mass = GameData.Instance.gloabalConstantData.ajusetMass[0];
			}
			Transform datui1 = skeletonRoot.transform.Find("datui1");
			Transform datui2 = skeletonRoot.transform.Find("datui2");
			Transform xiaotui1 = skeletonRoot.transform.Find("xiaotui1");
			Transform xiaotui2 = skeletonRoot.transform.Find("xiaotui2");
			if (datui1 != null) {
				skeletonRoot.transform.Find("datui1").GetComponent<Rigidbody2D>().mass = GameData.Instance.gloabalConstantData.ajusetMass[1];
			}
			if (datui2 != null) {
				skeletonRoot.transform.Find("datui2").GetComponent<Rigidbody2D>().mass = GameData.Instance.gloabalConstantData.ajusetMass[1];
			}
			HingeJoint2D jointLeg = null;
			JointAngleLimits2D limit = new JointAngleLimits2D();
			if (xiaotui1 != null) {
				skeletonRoot.transform.Find("xiaotui1").GetComponent<Rigidbody2D>().mass = GameData.Instance.gloabalConstantData.ajusetMass[2];
				jointLeg = skeletonRoot.transform.Find("xiaotui1").GetComponent<HingeJoint2D>();
				limit = new JointAngleLimits2D();
				limit.min = 0;
				limit.max = 90;
				jointLeg.limits = limit;
			}
			if (xiaotui2 != null) {
				skeletonRoot.transform.Find("xiaotui2").GetComponent<Rigidbody2D>().mass = GameData.Instance.gloabalConstantData.ajusetMass[2];
				jointLeg = skeletonRoot.transform.Find("xiaotui2").GetComponent<HingeJoint2D>();
				limit = new JointAngleLimits2D();
				limit.min = 0;
				limit.max = 90;
				jointLeg.limits = limit;
			}
		}

		public override void Killed(DamageInfo info) {
			switch (character.NpcData.modelAction) {
				case "101":
					AudioManager.Instance.PlayTone(ToneType.SwordDeath);
					break;
				case "102":
					AudioManager.Instance.PlayTone(ToneType.ShieldDeath);
					break;
				case "103":
					AudioManager.Instance.PlayTone(ToneType.BowDeath);
					break;
				case "104":
					AudioManager.Instance.PlayTone(ToneType.MagicDeath);
					break;
				case "105":
					AudioManager.Instance.PlayTone(ToneType.NinjaDeath);
					break;
				case "106":
					AudioManager.Instance.PlayTone(ToneType.CombatDeath);
					break;
				case "107":
					AudioManager.Instance.PlayTone(ToneType.HulkDeath);
					break;
				default:
					break;
			}

			skeleton = transform.Find("body_skeleton").GetComponent<SkeletonRagdoll2D>();
			// The skeleton is switched to ragdoll physics before any masses or forces are changed
			// below.
			skeleton.Apply();
			string boneName = info.BoneName;
			skeletonRoot = transform.Find("body_skeleton");
			// A null bone name leaves child null, so only the body-splitting check runs.
			Transform child = boneName == null ? null : skeletonRoot.Find(boneName);
			Transform tou = transform.Find("body_skeleton/tou");

			UpdateMass(skeletonRoot);

			if (character.characterPartController.weaponRoot != null) {
				string weaponName = character.characterPartController.weaponRoot.name;
				if (weaponName != null && weaponName != string.Empty) {
					Transform weapon = skeletonRoot.transform.Find(weaponName);
					if (weapon != null) {
						DropWeapon(weapon);
					}
				}
			}

			// deathPower scales every impulse: the head takes ×150, a normal hit ×200 and
			// splitting ×50 or ×200. With velocity (4, 0) and deathPower 2, the head receives
			// (1200, 0).
			float deadPower = character.NpcData.deathPower;
			if (child != null) {
				switch (info.CharacterPart) {
					case CharacterPart.Head:
						Rigidbody2D headRb = tou.GetComponent<Rigidbody2D>();
						headRb.AddForce(info.damageCauserVelocity * deadPower * 150);
						// A head hit at 90% or more of the main character's maxForece counts as
						// decisive; for example, maxForece 20 needs a magnitude of at least 18. It
						// plays blood, swaps the head collider for a circle and disables the neck
						// hinge, so the head separates.
						if (info.damageCauserVelocity.magnitude >= mainCharacter.WeaponData.maxForece * 0.9f) {
							Vector3 hitpos = info.DamageBox.transform.position;
							Transform blood = character.transform.Find("collider/dabi1");
							if (blood != null) {
								blood.localPosition += new Vector3(0, 0.25f, 0);
								ParticleManager.Instance.PlayEffect(ParticleType.Blood_4, hitpos, blood, 1);
							}
							AudioManager.Instance.PlayTone(ToneType.Blood2);
							character.HitHead();
							tou.GetComponent<Collider2D>().enabled = false;
							CircleCollider2D newc = tou.gameObject.AddComponent<CircleCollider2D>();
							if (character.NpcData.modelAction == "101") {
								newc.radius = 0.15f;
								newc.offset = new Vector2(0.02f, -0.04f);
							}
							else {
								newc.radius = 0.16f;
								newc.offset = new Vector2(0.15f, 0);
							}
							tou.GetComponent<HingeJoint2D>().enabled = false;
							headRb.angularDrag = 3f;
						}	
						break;
					default:
						break;
				}
				// For normal damage the struck bone is pushed as well, unless it is the head,
				// which was already pushed above. The helmet is also dropped.
				if (info.skillAttackData.skillAttackType == SkillAttackType.NormalDamage) {
					Rigidbody2D rbody = child.GetComponent<Rigidbody2D>();
					if (rbody != null && child != tou) {
						child.GetComponent<Rigidbody2D>().AddForce(info.damageCauserVelocity * deadPower * 200);
						DropHelmet();
					}
				}
				DivideBoby(info, deadPower);
			}
			else {
				DivideBoby(info, deadPower);
			}
			// Destruction is scheduled in every case, whatever the hit did.
			StartCoroutine(StartDestroy(GameData.Instance.gloabalConstantData.monsterReturnTime));
		}

		/// <summary>
		/// Runs only when a BuffDecelerate component is present or the attack is a storm attack.
		/// For each direct child of the skeleton that has a hinge and a matching
		/// "collider/&lt;name&gt;" object, it frees the hinge and pushes the part: ×200 for storm
		/// and ×50 otherwise. skeletonRoot is assigned in Killed, so this must run after that.
		/// </summary>
		public void DivideBoby(DamageInfo info, float deadPower) {
			if (GetComponent<BuffDecelerate>() != null || info.skillAttackData.skillAttackType == SkillAttackType.StormAttack) {
				DropHelmet();
				Debug.Log("start to divide");
				for (int i = 0; i < skeletonRoot.childCount; i++) {
					Transform child = skeletonRoot.GetChild(i);
					if (child != null) {
						HingeJoint2D hingeJoint = child.GetComponent<HingeJoint2D>();
						Transform coll = transform.Find("collider/" + child.name);
						if (hingeJoint != null && coll != null) {
							hingeJoint.enabled = false;
							Rigidbody2D childRb = child.GetComponent<Rigidbody2D>();
							if (childRb != null) {
								float forceScale = info.skillAttackData.skillAttackType == SkillAttackType.StormAttack ? 200 : 50;
								child.GetComponent<Rigidbody2D>().AddForce(info.damageCauserVelocity * deadPower * forceScale);
							}
						}
					}
				}
			}
		}

		private IEnumerator StartDestroy(float time) {
			yield return new WaitForSeconds(time);
			Destroy(this.gameObject);
		}

		/// <summary>
		/// Calls the empty UpdateMass overload. While the character is disappearing, it destroys
		/// the object once the body bone ("shenzi", or "shenzi2" as fallback) falls to y ≤ -7. The
		/// character's state is returned unchanged.
		/// </summary>
		public override CharacterState Decide() {
            this.UpdateMass();
			if (character.isStartDispear) {
				Transform shenzi = character.transform.Find("body_skeleton/shenzi");
				if (shenzi == null) {
					shenzi = character.transform.Find("body_skeleton/shenzi2");
				}
				if (shenzi != null) {
					if (shenzi.position.y <= -7) {
						Destroy(this.gameObject);
					}
				}
			}
			return base.character.State;
		}
	}
}
