/*
 * Bow-drawing state: Init sets the PrepareAttack state and fixes the animation to
 * attack_prepare_bow0, which AnimationState then returns. LosingControl returns false and
 * GainingControl does nothing.
 */
namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// 拉弓箭移动对象
    /// </summary>
    public class PrepareAttackMovement : Movement {
        private AnimationState animation;

        public PrepareAttackMovement () {
        }

        public override Movement Init(Character character)
        {
            characterState = CharacterState.PrepareAttack;

			animation = AnimationState.attack_prepare_bow0;
				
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
        /// Reads the field set in Init, so Init must run first.
        /// </summary>
        public override AnimationState AnimationState
        {
            get { return animation; }
        }
    }
}
