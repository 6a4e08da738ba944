/*
 * Walking mode for opponents. Each DoMove reads the character's horizontalDirection, sets X
 * velocity, translates the character and turns it to face the way it moves. The animation switches
 * between idle0 and opponent_run on the same direction value. Dead characters are not moved.
 */
using UnityEngine;
using Spine.Unity;

namespace ZendaRa.StrategyGameKit
{
    public class OpponentGroundMovement : GroundMovement
    {
        protected float frameSpeed;
        protected SkeletonAnimation skelton;
        #region Public Methods
        public override Movement Init(Character character)
        {
            characterState = CharacterState.Ground;
            // A SkeletonAnimation must be found in the children, because DoMove multiplies by its
            // timeScale.
            skelton = GetComponentInChildren<SkeletonAnimation>();
            return base.Init(character);
        }

        public override void GainingControl()
        {

        }



        public override bool LosingControl()
        {
            return false;
        }

        public override AnimationState AnimationState
        {
            get
            {
                switch (character.moveDirection.horizontalDirection)
                {
                    case Direction.None:
                        return AnimationState.idle0;
                    case Direction.Left:
                    case Direction.Right:
                        return AnimationState.opponent_run;
                    default:
                        return AnimationState.idle0;
                }

            }
        }

        public override bool DoMove()
        {
            if (character.Blood <= 0)
            {
                return true;
            }

            switch (character.moveDirection.horizontalDirection)
            {
                case Direction.Right:
                    character.SetVelocityX(frameSpeed);
                    // Distance uses character.Speed scaled by the skeleton's timeScale, so a
                    // slowed animation also slows walking: Speed 3, FrameTime 0.02 and timeScale
                    // 0.7 give 0.042 per frame. The velocity set above uses frameSpeed, which is a
                    // separate value.
                    character.Translate(character.Speed * TimeManager.FrameTime * skelton.timeScale, 0);

                    // LastFacedDirection is 1 for right and -1 for left, and SwitchDirection runs
                    // only when the facing disagrees with the move.
                    if (character.LastFacedDirection != 1)
                    {
                        character.SwitchDirection();
                    }
                    break;
                case Direction.Left:
                    character.SetVelocityX(-frameSpeed);
                    character.Translate(-character.Speed * TimeManager.FrameTime * skelton.timeScale, 0);
                    if (character.LastFacedDirection != -1)
                    {
                        character.SwitchDirection();
                    }
                    break;

                default:
                    character.SetVelocityX(0);
                    break;
            }

            return true;
        }
        #endregion
    }
}
