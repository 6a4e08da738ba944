using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
	/// <summary>
	/// Air movement.
	/// </summary>
	public class AirMovement : Movement
	{
		
		public float speed;
		public float jumpHeight;
		
		protected float initialVelocity;
		protected bool jumpStart = false;
		
		/// <summary>
		/// Extra jump height of the jump.
		/// </summary>
		protected float expectedJumpPeak;

		protected bool showJumpStartedAnimation  = false;
		
		public AirMovement()
		{
		}
		
		#region Monobehaviour
		
		public override Movement Init(Character character)
		{
			return base.Init(character);
		}
		
		private void Start()
		{
			
			// The state is set in Start, so it is Air only once Start has run.
			this.characterState = CharacterState.Air;
		}
		
		#endregion

		#region Interface methods
		
		/** 
		 * Handle Movement
		 **/
		public override bool DoMove()
		{
			
			// Jump check
			if(WantsJump())
			{
				DoJump();
			}
			
			// Set velocity on x
			MoveInX();
			// Add y + gravity
			MoveInY();
			
			return true;
		}
		
		public override void GainingControl()
		{
				
		}
		/// <summary>
		/// If the movement can be interrupted it should be defined here, otherwise a message will be thrown trying to change character states that are equal.
		/// </summary>
		public override bool LosingControl()
		{
			// Clearing jumpStart here is the only thing that allows another jump.
			jumpStart = false;
			// Returning false leaves the state unchanged, since it is already Air.
			return false;//dont change states, already air movement 
		}
		#endregion
		
		#region Private Functions
		/// <summary>
		/// Wantses the jump.
		/// </summary>
		/// <returns><c>true</c>, if jump was wantsed, <c>false</c> otherwise.</returns>
		private bool WantsJump()
		{
			if(!this.enabled)
				return false;
			
			// A jump starts only from the ground while in the Air state, and once per control
			// period.
			if(this.character.State == CharacterState.Air && this.character.Grounded && !jumpStart)
				return true;
			return false;
		}
		
		/// <summary>
		/// Dos the jump.
		/// </summary>
		public void DoJump()
		{
			
			// Gravity is negative, so -2*g*h is positive; e.g. g -20 and height 2 give sqrt(80),
			// about 8.94.
			initialVelocity = Mathf.Sqrt(-2 * character.Gravity * jumpHeight); // 2gS=V.V     v = sqrt(2gs)
			jumpStart = true;
			// MoveInY steers the rise toward this peak.
			expectedJumpPeak = character.transform.position.y + jumpHeight;
			character.SetVelocityY( initialVelocity );
		}
		
		/// <summary>
		/// Moves the in x.
		/// </summary>
		protected void MoveInX()
		{
			// Move character on x axis
		}
		
		/// <summary>
		/// Moves the in y.
		/// </summary>
		protected void MoveInY()
		{
			
			// If it is not grounded or its y velocity is positive i.e. moving upwards 
			if(!character.Grounded || character.Velocity.y > 0f)  
			{  
				// To jump
				// g = The acceleration due to gravity at the peak of its ascent (the point at which the upward component of velocity becomes 0).
				// g=VV/ (2S)   initialVelocityY^2 = 2gS
				// t = VI/g t 可以算时间
				
				
				// Jump, define jump strength
				if( character.Velocity.y <= 0 || (expectedJumpPeak - character.transform.position.y) <= 0 )//Expected jump peak has been hit or start of jump and below jump peak
				{
					
					// using gravity to add velocity, whereas before we were just adding our speed, reducing y velocity to create an arc - but not as accurate as just setting velocity directly
					character.AddVelocity(0, TimeManager.FrameTime * character.Gravity);
				}
				else
				{
					//Set velocity so it hits the peak of the jump and stops
					float velocityY = Mathf.Sqrt( -2 * ( expectedJumpPeak - character.transform.position.y ) * character.Gravity );
					// velocityY above is recomputed each frame from the remaining height, so it
					// slows to zero exactly at the peak; e.g. 1 unit left with g -20 gives about
					// 6.32. This line keeps a minimum rise of 0.001 per frame, so a FrameTime of
					// 0.02 gives at least 0.05.
					if(velocityY * TimeManager.FrameTime < 0.001f)//fixed: not meet jump condition , cause frame time is 0 cause y velocity zero
						velocityY = 0.001f / TimeManager.FrameTime;
					character.SetVelocityY( velocityY );
				}
				
			}
			else // if grounded or moving downwards ie falling
			{
				// So here we just stop all the jump force
				// Stop vertical velocity
				if(!jumpStart)//only work when just stand not after jump 
					character.SetVelocityY(0);
			}
					
			// Position moves by velocity times frame time on every call, in both branches.
			character.Translate(0, character.Velocity.y * TimeManager.FrameTime , true);
			
		}
		
		#endregion
		
		public override AnimationState AnimationState
		{
			get
			{
				if(showJumpStartedAnimation)
				{
					return ZendaRa.StrategyGameKit.AnimationState.JUMP;
				}
				else
				{
					return ZendaRa.StrategyGameKit.AnimationState.IDLE;
				}
			}
		}
	}
}
