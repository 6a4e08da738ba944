/*
 * Ninja enemy that walks left until x reaches ninjaAttackPos, then stops moving horizontally and
 * switches to Air. After AttackProcessStart, each Decide eases it upward toward y = 2.
 * AttackProcessStay ends the rise and triggers the attack. Decide returns the state without the
 * base fall-off check.
 */
using System.Collections;
using UnityEngine;

namespace ZendaRa.StrategyGameKit {
	public class OpponentNinjaAI : OpponentAI {
		private float reachPos;
		private bool isReachPos;

		private bool isStartJump;
		private bool isStartAttack;

		public override void Init(Character character) {
			base.Init(character);
			character.moveDirection.horizontalDirection = Direction.Left;
			reachPos = GameData.Instance.gloabalConstantData.ninjaAttackPos;
		}

		public override void Reset() {
            mainCharacter = GameData.Instance.dataUnion.mainCharacter;
		}

		public override CharacterState Decide() {
			if (!isReachPos) {
				if (transform.position.x <= reachPos) {
					isReachPos = true;
					character.moveDirection.horizontalDirection = Direction.None;
					character.State = CharacterState.Air;
				}
			}
			if (isStartJump) {
				// Each frame closes a fraction of the remaining height equal to deltaTime × 2; at
				// 60 fps that is about 1/30 of the gap.
				transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, 2, transform.position.z), Time.deltaTime * 2);
			}
			return base.character.State;
		}

		public override void AttackProcessStart() {
			isStartJump = true;
		}

		public override void AttackProcessStay() {
			isStartJump = false;
			character.Attacks.Attack();
		}
		// 冲刺状态
		public override void AttackProcessRush() {
		}

		public override void AttackProcessEnd() {
			isStartAttack = false;
		}

		private System.Collections.IEnumerator DelayAttack(float time) {
			yield return new WaitForSeconds(time);
			isStartAttack = true;
		}
    }
}
