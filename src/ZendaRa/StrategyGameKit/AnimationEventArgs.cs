using System;
using UnityEngine;

namespace ZendaRa.StrategyGameKit {
	public class AnimationEventArgs : EventArgs {
		/// <summary>
		/// Only State is stored here; PreviousState and Loop stay at defaults until
		/// UpdateAnimationEventArgs is called.
		/// </summary>
		public AnimationEventArgs(AnimationState state, AnimationState previousState) {
			this.State = state;
		}

		/// <summary>
		/// Gets the animation.
		/// </summary>
		/// <value>The animation.</value>
		public AnimationState State {
			get;
			protected set;
		}

		/// <summary>
		/// Gets the previous animation.
		/// </summary>
		/// <value>The previous animation.</value>
		public AnimationState PreviousState {
			get;
			protected set;
		}

		/// <summary>
		/// Gets whether or not the animation should loop.
		/// </summary>
		/// <value>The loop.</value>
		public bool Loop {
			get;
			protected set;
		}

		public virtual void UpdateAnimationEventArgs(AnimationState state, AnimationState previousState) {
			this.State = state;
			this.PreviousState = previousState;
			string stateStr = state.AsString();
			// Walk, run and idle states loop; every other state plays once.
			switch (state) {
				case AnimationState.opponent_walk:
				case AnimationState.opponent_run2:
				case AnimationState.idle0:
				case AnimationState.idle1:
				case AnimationState.idle0_bow:
				case AnimationState.opponent_run:
					this.Loop = true;
					break;
				default:
					this.Loop = false;
					break;
			}
		}
	}
}
