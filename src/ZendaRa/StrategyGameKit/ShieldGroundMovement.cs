/*
 * Ground movement for a guarding unit whose behaviour turns on MonsterDefenceTime. While that time
 * is positive it moves at its current speed and uses idle0 or opponent_run. Once the time runs
 * out, DoMove disables the left arm's collider and raises speed to one and a half times the speed
 * seen at Init, and the animations become idle1 or opponent_run2. Each DoMove call sets horizontal
 * velocity, moves the character and turns it to face its direction of travel.
 */
using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// 保卫装置地面移动对象
    /// </summary>
    public class ShieldGroundMovement : OpponentGroundMovement {
        private float maxFrameSpeed;
        //构造函数
        public ShieldGroundMovement() {
        }

        public override Movement Init(Character character)
        {
            characterState = CharacterState.Ground;

            // Taken from the speed at Init, before base Init runs; a speed of 2 gives 3.
            maxFrameSpeed = character.Speed * 1.5f;
            return base.Init(character);
        }

        public override void GainingControl()
        {
        }
        public override bool LosingControl()
        {
            return false;
        }
        /// <summary>
        /// 动画的前缀
        /// </summary>
        public override AnimationState AnimationState {
            get
            {
                // Left and right share one animation, because facing is handled by flipping in
                // DoMove.
                switch (character.moveDirection.horizontalDirection)
                {
                    case Direction.None:
                        if(character.MonsterDefenceTime>0)
						                            return AnimationState.idle0;//idle
						                            else
					                                return AnimationState.idle1;
                    case Direction.Left:
                    case Direction.Right:
                        if(character.MonsterDefenceTime>0)
						                            return AnimationState.opponent_run;//opponent_run
						                            else
					                                return AnimationState.opponent_run2;
                    default:
                        return AnimationState.idle0;//idle
				
                }
            }
        }
        public override bool DoMove()
        {
			// Runs on every call while defence time is out; a missing bone or collider is skipped.
			if(character.MonsterDefenceTime<=0)
			{
				 var hand = character.characterPartController.leftArmRootBone;
                if(hand!=null)
                {
                   var handCollider= hand.GetComponent<Collider2D>();
                    if(handCollider!=null)
                        handCollider.enabled=false;
                }
			}
           
            // A character with no blood left returns before any change to speed or position.
            if (character.Blood <= 0)
            {
                return true;
            }
            // This writes back into Speed, so once defence ends the boosted value stays in Speed
            // and is what Translate uses below.
            character.Speed = character.MonsterDefenceTime>0 ? character.Speed : maxFrameSpeed;
				
            switch (character.moveDirection.horizontalDirection)
            {
                case Direction.Right:
                    character.SetVelocityX(frameSpeed);
                    // The step is speed times frame time times the skelton time scale; speed 3,
                    // frame time 0.02 and scale 1 move 0.06 units.
                    character.Translate(character.Speed * TimeManager.FrameTime * skelton.timeScale, 0, false);
				
                    // LastFacedDirection 1 means right; any other value flips the character.
                    if (character.LastFacedDirection != 1)
                        character.SwitchDirection();
                    break;
                case Direction.Left:
                    character.SetVelocityX(-frameSpeed);
				
                    character.Translate(-character.Speed * TimeManager.FrameTime * skelton.timeScale, 0, false);
				
                    if (character.LastFacedDirection != -1)
                        character.SwitchDirection();
                    break;
                default:
                    character.SetVelocityX(0);
                    break;
            }
            return true;
        }
    }
}
