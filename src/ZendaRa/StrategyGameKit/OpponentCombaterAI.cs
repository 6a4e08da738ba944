/*
 * Close-combat enemy that walks left until x reaches kongfuAttackPos and then switches to Air. The
 * animation-driven phases move it from there. Start drifts it left and up. Stay aims from its head
 * at the main character's right foot. Rush eases it along that aim line until it is close enough
 * to attack once, and one second later it kills itself. Decide does nothing once blood is at or
 * below zero.
 */
using UnityEngine;

namespace ZendaRa.StrategyGameKit {
	public class OpponentCombaterAI : OpponentAI {
		private float reachPos;
		private bool isReachPos;

		private bool isStartJump;
		private bool isStartAttack;

		private Character major;
		private Vector3 attackDir;

		private bool attackFinish = false;
        public override void Init(Character character) {
			base.Init(character);
			character.moveDirection.horizontalDirection = Direction.Left;
			reachPos = GameData.Instance.gloabalConstantData.kongfuAttackPos;
		}

		public override void Reset() {
            mainCharacter = GameData.Instance.dataUnion.mainCharacter;
		}

		public override CharacterState Decide() {
			if (character.Blood <= 0) {
				return base.character.State;
            }
			if (!isReachPos) {
				if (transform.position.x <= reachPos) {
					isReachPos = true;
					character.State = CharacterState.Air;
				}
			}
			if (isStartJump) {
				// Moves left at 3.5 units per second while easing the height toward y = 1.5.
				transform.position += new Vector3(-3.5f * TimeManager.FrameTime, 0, 0);
				transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, 1.5f, transform.position.z), Time.deltaTime * 1.3f);
			}
			if (isStartAttack) {
				// The target lies 7 units past the main character along the aim direction, so the
				// enemy keeps closing rather than stopping on it. major is set only in
				// AttackProcessStay, so Rush must come after Stay.
				transform.position = Vector3.Lerp(transform.position, major.transform.position + attackDir * 7f, Time.deltaTime * 1.3f);
				if (!attackFinish) {
					// attackFinish makes the attack and the self-destruct fire only once, when
					// head-to-foot distance first drops to 1.5 or less.
					if ((character.characterPartController.headRootBone.position - major.characterPartController.rightFootRootBone.position).magnitude <= 1.5f) {
						character.Attacks.Attack();
						attackFinish = true;
						StartCoroutine(DestroySelf(1));
					}
				}
			}
			// The base Decide still runs, so the fall-off removal applies here.
			return base.Decide();
		}
		#region kongfu monster
		private System.Collections.IEnumerator DestroySelf(float time) {
			yield return new WaitForSeconds(time);
			AttackData attackData = new AttackData();
			// Kills itself with zero damage and an empty AttackData, which sends it through the
			// normal death handling.
			DamageInfo damageInfo = new DamageInfo(character, 0, attackData);
			character.Kill(damageInfo);
		}

		public override void AttackProcessStart() {
			isStartJump = true;
		}

		public override void AttackProcessStay() {
			isStartJump = false;
			major = GameData.Instance.dataUnion.mainCharacter;
			if (major != null) {
				attackDir = (major.characterPartController.rightFootRootBone.position - character.characterPartController.headRootBone.position).normalized;
			}
        }

		public override void AttackProcessRush() {
			isStartAttack = true;
		}

		public override void AttackProcessEnd() {
			isStartAttack = false;
		}

        private System.Collections.IEnumerator DelayAttack(float time) {
			yield return new WaitForSeconds(time);
			isStartAttack = true;
		}
        #endregion
    }
}
