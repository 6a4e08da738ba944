/*
 * Death mode that sets the Dead state and shows idle0, keeping the base DoMove, which returns
 * false and moves nothing.
 */
using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    public class OpponentDeathMovement : Movement
    {
        AnimationState animation;
        #region Public Methods
        public override Movement Init(Character character)
        {
            characterState = CharacterState.Dead;
            animation = AnimationState.idle0;
            return base.Init(character);
        }

        public override AnimationState AnimationState
        {
            get
            {
                return animation;
            }
        }
        public override void GainingControl()
        {

        }
        #endregion
    }
}
