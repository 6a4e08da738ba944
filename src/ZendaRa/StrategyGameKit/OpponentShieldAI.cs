/*
 * Shield enemy AI that faces left on Init and sets MonsterDefenceTime; Decide returns the current
 * state and skips the base fall-off check.
 */
using UnityEngine;

namespace ZendaRa.StrategyGameKit {
	public class OpponentShieldAI : OpponentAI {
		public override void Init(Character character) {
			base.Init(character);
			character.moveDirection.horizontalDirection = Direction.Left;	
			// 设定盾的防御时间
			character.MonsterDefenceTime = 2;
		}
		
		public override void Reset() {
            mainCharacter = GameData.Instance.dataUnion.mainCharacter;
		}

		public override CharacterState Decide() {
			return character.State;
		}
    }
}
