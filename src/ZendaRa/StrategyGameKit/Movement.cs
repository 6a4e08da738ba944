/*
 * Base class for one movement mode of a Character. Init binds the character, and the virtual hooks
 * give neutral defaults for subclasses to override: IDLE animation, facing 0, snapping to ground,
 * no forced control, and DoMove returning false.
 */
using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    public class Movement : MonoBehaviour
    {
        /// <summary>
        /// The state this mode puts the character in; subclasses set it in Init or Start.
        /// </summary>
        [HideInInspector]
        public CharacterState characterState;
        protected Character character;

        #region Public Methods

        public virtual int FacingDirection
        {
            get { return 0; }

        }


        public virtual bool ShouldSnapToGround
        {
            get { return true; }

        }
        public virtual AnimationState AnimationState
        {
            get { return AnimationState.IDLE; }
        }

        /// <summary>
        /// Returns this, so creating and binding a mode can be chained in one expression.
        /// </summary>
        public virtual Movement Init(Character character)
        {
            this.character = character;
            return this;
        }

        /// <summary>
        /// Unity also calls a MonoBehaviour method named Reset in the editor when the component is
        /// added or reset.
        /// </summary>
        public virtual void Reset()
        {
        }

        public virtual bool DoMove()
        {
            return false;
        }

        public virtual void DoDamage(DamageInfo info)
        {
        }
        public virtual void DoDeath(DamageInfo info)
        {

        }

        public virtual void GainingControl()
        {

        }

        public virtual bool LosingControl()
        {
            return false;
        }
        public virtual void SetDirection(Vector2 direction)
        {

        }

        public virtual void HitCharacter(Character character, DamageInfo info)
        {
        }
        public virtual void SwitchDirection()
        {
        }

        public virtual bool ForceMaintainControl()
        {
            return false;
        }
        public virtual int AnimationPriority
        {
            get { return 0; }
        }
        #endregion
    }
}
