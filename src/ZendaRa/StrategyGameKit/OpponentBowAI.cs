/*
 * Bow enemy AI that keeps all OpponentAI behaviour, restating Reset and Decide without change.
 */
using UnityEngine;

namespace ZendaRa.StrategyGameKit {
	public class OpponentBowAI : OpponentAI {
		public override void Reset() {
            mainCharacter = GameData.Instance.dataUnion.mainCharacter;
		}

		public override CharacterState Decide() {
			return base.Decide();
		}
	}
}
