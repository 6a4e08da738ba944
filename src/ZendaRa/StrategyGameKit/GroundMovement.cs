/*
 * Plain ground state: Init marks the character as Ground, the animation is always idle0, DoMove
 * reports success without moving anything, and LosingControl returns false.
 */
using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// 地面移动对象
    /// </summary>
    public class GroundMovement : Movement {
        //构造函数
        public GroundMovement() {
        }

        public override Movement Init(Character character)
        {
            characterState = CharacterState.Ground;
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
             return AnimationState.idle0;
            }
        }
        /// <summary>
        /// Returns true without touching the character, so subclasses such as ShieldGroundMovement
        /// and TowerGroundMovement override it.
        /// </summary>
        public override bool DoMove()
        {
            return true;
        }
    }
}
