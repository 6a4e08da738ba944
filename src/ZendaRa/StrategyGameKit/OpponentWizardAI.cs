/*
 * Wizard enemy AI. It faces left and starts grounded, uses the base decision and death handling,
 * and also hides the "body_skeleton/yun" child when killed.
 */
using UnityEngine;

namespace ZendaRa.StrategyGameKit {
	public class OpponentWizardAI : OpponentAI {
		public Transform clound;

		public override void Init(Character character) {
			base.Init(character);
			character.moveDirection.horizontalDirection = Direction.Left;
			character.State = CharacterState.Ground;			
		}
		
		public override void Reset() {
            mainCharacter = GameData.Instance.dataUnion.mainCharacter;
		}

		public override void Killed(DamageInfo info) {
			base.Killed(info);
			// Runs after the base death handling, so the ragdoll and destruction timer are already
			// set up when the cloud is hidden.
			this.transform.Find("body_skeleton/yun").gameObject.SetActive(false);
		}

		public override CharacterState Decide() {
			return base.Decide();
		}
	}
}
