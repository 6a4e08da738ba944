/*
 * Puts a character into the dead state. Its animation is chosen once in Init from the character
 * type: towers play die and every other type stays on idle0.
 */
namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// 死亡对象
    /// </summary>
    public class DeathMovement : Movement
    {
        private AnimationState animation;

        public DeathMovement()
        {
            
        }

        public override Movement Init(Character character)
        {
            characterState = CharacterState.Dead;

            animation = AnimationState.idle0;
            if (character.CharacterType == CharacterType.Player)
                animation = AnimationState.idle0;
            if (character.CharacterType == CharacterType.Tower)
                animation = AnimationState.die;

            return base.Init(character);
        }

        /// <summary>
        /// Returns the value fixed in Init, so reading it before Init gives the field's default.
        /// </summary>
        public override AnimationState AnimationState
        {
            get { return animation; }
        }

        public override void GainingControl()
        {
        }
    }
}
