/*
 * Hit-reaction mode that puts the character in the Damage state and shows opponent_walk, while
 * DoMove reports the frame handled without moving it.
 */
using UnityEngine;
namespace ZendaRa.StrategyGameKit
{
    public class DamageMovement : Movement
    {
        private AnimationState animation;
        #region Public Methods

        public override AnimationState AnimationState
        {
            get { return this.animation; }
        }
        /// <summary>
        /// Returning true claims the frame even though no velocity or position changes.
        /// </summary>
        public override bool DoMove()
        {
            return true;
        }
        public override void GainingControl()
        {

        }

        public override bool LosingControl()
        {
            return false;
        }
        public override Movement Init(Character character)
        {
            characterState = CharacterState.Damage;
            animation = AnimationState.opponent_walk;
            return base.Init(character);
        }
        #endregion

    }
}
