/*
 * Scripted dive attack that ends with the character removing itself. GainingControl starts
 * WillAttack, which steps attackState from 0 to 3 on a timer and calls the ninja AI's stay and
 * rush hooks. It then kills and destroys the character if it is still alive. attackState drives
 * both the animation and DoMove, which lowers the character only during state 2. A character with
 * no Blood shows idle0 and is not moved.
 */
using UnityEngine;
using System.Collections;

namespace ZendaRa.StrategyGameKit
{
    public class NinjaJumpMovement : Movement
    {
        private float frameSpeed;
        int attackState;
        #region Public Methods
        public override Movement Init(Character character)
        {
            characterState = CharacterState.Air;
            Debug.Log("air..");
            return base.Init(character);
        }

        public override void GainingControl()
        {
            
            Debug.Log("gaining control");

            
            attackState = 0;
            frameSpeed = character.Speed;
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
                if(character.Blood <= 0)
                {
                    return AnimationState.idle0;
                }


                if (attackState == 0)
                {
                    Debug.Log("attacking 1");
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
                else if (attackState == 3)
                {
                    return AnimationState.idle0;
                }

                // Any other attackState falls back to attacking_2.
                return AnimationState.attacking_2;
            }
        }


        IEnumerator WillAttack()
        {
        
            // Timeline: 1 s in attacking_1, 0.6 s in attacking_2, 1 s in attacking_3, then idle0.
            yield return new WaitForSeconds(1f);
            attackState = 1;
            if (character.ai is OpponentNinjaAI)
            {
                Debug.Log("in");
              character.ai.AttackProcessStay();
            }

            yield return new WaitForSeconds(0.6f);
            attackState = 2;
            if (character.ai is OpponentNinjaAI)
            {
                Debug.Log("in");
                character.ai.AttackProcessRush();
            }

            yield return new WaitForSeconds(1f);
            attackState = 3;

            character.ai.AttackProcessEnd();
            if(character.Blood > 0)
            {
                Debug.Log("disppear");
                // Self-kill with a blank AttackData and zero damage credited to the character
                // itself; the GameObject is destroyed one second later.
                AttackData attackData = new AttackData();
                DamageInfo damageInfo = new DamageInfo(character, 0, attackData);

                character.Kill(damageInfo);
                yield return new WaitForSeconds(1f);
                Destroy(gameObject);
            }
        }

        public override bool DoMove()
        {

            if (character.Blood <= 0)
            {
                return true;
            }

            

            if (attackState == 2)
            {
                // Falls 17 units per second while at or above y = -4, so FrameTime 0.02 moves it
                // 0.34 per frame; the check comes before the step, so it can end up to one step
                // below -4.
                if (character.transform.position.y >= -4)
                    character.Translate(0, -17 * TimeManager.FrameTime, false);
            }

            return true;
        }
        #endregion
    }
}
