/*
 * Tower state built on GroundMovement: Init marks it Ground, the animation is always tower_rise,
 * DoMove does nothing and reports success, and LosingControl returns false.
 */
using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// 塔的状态
    /// </summary>
    public class TowerGroundMovement : GroundMovement {
        //构造函数
        public TowerGroundMovement() {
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
                // Unlike the base's idle0, towers show the rising animation for as long as this
                // state is active.
                return AnimationState.tower_rise;
            }
        }
        public override bool DoMove()
        {
            return true;
        }
    }
}
