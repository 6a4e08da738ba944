/*
 * Sword enemy AI that only faces left on Init, caches the main character on Reset, and returns the
 * character's state unchanged from Decide.
 */
using UnityEngine;

namespace ZendaRa.StrategyGameKit {
	public class OpponentSwordAI : OpponentAI {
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
