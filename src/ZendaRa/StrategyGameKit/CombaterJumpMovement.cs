/*
 * Scripted three-step attack for an NPC. GainingControl starts a timed coroutine that advances
 * attackState, which selects attacking_1, _2 and _3, and that calls the AI's stay, rush and end
 * hooks before handing the character back to Ground. DoMove applies no motion of its own.
 */
using UnityEngine;
using System.Collections;

namespace ZendaRa.StrategyGameKit
{
    public class CombaterJumpMovement : Movement
    {

        private float frameSpeed;
        int attackState;
        #region Public Methods
        public override Movement Init(Character character)
        {
            characterState = CharacterState.Air;

            frameSpeed = character.NpcData.minSpeed;
            Debug.Log("air..");
            return base.Init(character);
        }

        public override void GainingControl()
        {
            attackState = 0;
            StartCoroutine(WillAttack());
        }
        public override bool LosingControl()
        {
            return false;
        }

        public override AnimationState AnimationState
        {
            get
            {
                if (attackState == 0)
                {
                    return AnimationState.attacking_1;
                }
                else if (attackState == 1)
                {
                    return AnimationState.attacking_2;
                }
                else if (attackState == 2)
                {
                    return AnimationState.attacking_3;
                }
                // Any attackState outside 0 to 2 also shows attacking_3.
                return AnimationState.attacking_3;
            }
        }


        /// <summary>
        /// Timeline from gaining control: stay after 0.6 s, rush 0.11 s later, end 0.7 s after
        /// that, about 1.41 s in all. The stay and rush hooks fire only for an OpponentCombaterAI,
        /// but AttackProcessEnd is called on any ai.
        /// </summary>
        IEnumerator WillAttack()
        {

            yield return new WaitForSeconds(0.6f);
            attackState = 1;
            if (character.ai is OpponentCombaterAI)
            {
                character.ai.AttackProcessStay();
            }

            yield return new WaitForSeconds(0.11f);
            if (character.ai is OpponentCombaterAI)
            {
                character.ai.AttackProcessRush();
            }

            yield return new WaitForSeconds(0.7f);
            attackState = 2;

            character.ai.AttackProcessEnd();
            character.moveDirection.horizontalDirection = Direction.None;
            character.State = CharacterState.Ground;
        }

        public override bool DoMove()
        {
            return true;
        }
        #endregion
    }
}
