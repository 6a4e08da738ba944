/*
 * Drives a character through a knock-up arc. On the first DoMove it launches upward just hard
 * enough to rise blastHeight, and after that each frame applies a constant horizontal speed. Once
 * the peak is passed, gravity takes over until the character lands and its state becomes Ground.
 * Velocity is set on the character and the character is also translated directly, both scaled by
 * TimeManager.FrameTime. The jumpStart flag links the calls: gaining or losing control clears it,
 * so the next DoMove starts a fresh launch.
 */
using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    public class BlastUpMovement : Movement
    {
        [HideInInspector]
        public float speed;
        [HideInInspector]
        public float blastHeight;
        [HideInInspector]
        public Direction direction;

        /// <summary>
        /// False until the first DoMove after control changes hands, and guards the one-time launch
        /// setup.
        /// </summary>
        protected bool jumpStart;
        protected float initialVelocity;
        protected float expectedJumpPeak;
        #region Public Methods

        public override Movement Init(Character character)
        {
            return base.Init(character);
        }
        void Start()
        {
            characterState = CharacterState.BeatUp;
        }

        public override bool DoMove()
        {

            if (!jumpStart)
            {
                // This is the speed needed to rise blastHeight under constant gravity, v =
                // sqrt(-2·g·h), so Gravity must be negative for a real root; with Gravity -20 and
                // blastHeight 2 it is sqrt(80) ≈ 8.94.
                initialVelocity = Mathf.Sqrt(-2f * character.Gravity * blastHeight);
                jumpStart = true;
                expectedJumpPeak = character.transform.position.y + blastHeight;
                character.SetVelocityY(initialVelocity);
            }
            //SETUP X VELOCITY
            MoveInX();
            //SETUP Y VELOCITY
            MoveInY();
            //APPLY MOVEMENT
            return true;
        }
        #endregion

        #region Protected Methods

        protected void MoveInX()
        {
            switch (direction)
            {
                case Direction.Left:
                    character.SetVelocityX(-speed);
                    character.Translate(-speed * TimeManager.FrameTime, 0);
                    break;
                case Direction.Right:
                    character.SetVelocityX(speed);
                    character.Translate(speed * TimeManager.FrameTime, 0);
                    break;
                default:
                character.SetVelocityX(0);
                    break;
            }


        }
        protected void MoveInY()
        {
            if (!character.Grounded || character.Velocity.y > 0)
            {
                // While rising below the peak, velocity is recomputed from the remaining distance,
                // so the arc ends at expectedJumpPeak instead of drifting past it through
                // per-frame integration.
                if (character.Velocity.y > 0 && expectedJumpPeak - character.transform.position.y > 0)
                {
                    float currentY = Mathf.Sqrt(-2f * (expectedJumpPeak - character.transform.position.y) * character.Gravity);

                    // Close to the peak the formula tends to zero and the rise would stall, so
                    // this floor keeps each step at 0.001 units or more; with FrameTime 0.02, any
                    // speed below 0.05 is lifted to 0.05.
                    if (currentY * TimeManager.FrameTime < 0.001f)
                    {
                        currentY = 0.001f / TimeManager.FrameTime;
                    }
                    character.SetVelocityY(currentY);
                }
                else
                {
                    character.AddVelocity(0, TimeManager.FrameTime * character.Gravity);
                }

            }
            else
            {
                // The character has landed and is not rising, so vertical motion stops and the
                // state returns to Ground, unless the character is already dead.
                character.SetVelocityY(0);
                if (character.State != CharacterState.Dead)
                    character.State = CharacterState.Ground;
            }
            character.Translate(0, character.Velocity.y * TimeManager.FrameTime, true);

        }
        #endregion

        #region Properties and Events
        public override AnimationState AnimationState
        {
            get { return AnimationState.BLASTUP; }
        }

        public override bool LosingControl()
        {
            jumpStart = false;
            return
                false;
        }
        public override void GainingControl()
        {
            jumpStart = false;
        }
        #endregion
    }
}
