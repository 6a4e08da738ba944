/*
 * Hulk enemy AI that faces left on Init; Decide returns the character's state and skips the base
 * fall-off check.
 */
using UnityEngine;

namespace ZendaRa.StrategyGameKit {
	public class OpponentHulkAI : OpponentAI {
		public override void Init(Character character) {
			base.Init(character);
			character.moveDirection.horizontalDirection = Direction.Left;
		}

		public override void Reset() {
            mainCharacter = GameData.Instance.dataUnion.mainCharacter;
		}

		public override CharacterState Decide() {
			return base.character.State;
		}
	}
}
