/*
 * Links a Character to its Spine SkeletonAnimation. In Start it finds the Character on this object
 * or a parent, subscribes to its animation-state changes, registers itself as the character's
 * bridge and listens for Spine events. Each state change sets looping and plays the animation
 * whose name equals the enum value. Some attack states wait out the clip and then finish the
 * attack, and the bow finish waits and then returns the character to Ground. Spine events whose
 * names contain "event_jump" are forwarded to the AI's AttackProcessStart, and the subscription is
 * removed on destroy.
 */
using ZenbeFen;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine;
using Spine.Unity;

namespace ZendaRa.StrategyGameKit {
	public class AnimationBridge : MonoBehaviour {
		
		// cache components
		protected SkeletonAnimation skeletonAnimation;

		public SkeletonAnimation SkeletonAnimation {
			get {
				return this.skeletonAnimation;
			}
		}

		// system reference
		protected Character character;

		// Use this for initialization
		void Start() {
			this.character = GetComponent<Character>();
			if (this.character == null) {
				this.character = GetComponentInParent<Character>();
			}
			this.character.ChangeAnimationState += AnimationStateChanged;

			// Only fills the reference when nothing was assigned earlier, so a preset component is
			// kept.
			if (this.skeletonAnimation == null) {
				this.skeletonAnimation = GetComponent<SkeletonAnimation>();
			}

			character.AnimationBridge = this;

            skeletonAnimation.state.Event += EventFunc;
		}

		private void EventFunc(Spine.TrackEntry trackEntry, Spine.Event e) {
			string eventName = e.Data.name;
			// Matches by substring, so any event name that contains this text triggers the jump
			// phase.
			if (eventName.Contains("event_jump")) {
				character.ai.AttackProcessStart();
			}
		}

		void OnDestroy() {
			if (this.character != null) {
				this.character.ChangeAnimationState -= AnimationStateChanged;
			}
		}

		protected void AnimationStateChanged(object sender, AnimationEventArgs args) {
			this.skeletonAnimation.loop = args.Loop;
			string animation = args.State.ToString();
			// The enum's ToString must match a Spine animation name exactly; setting AnimationName
			// starts that animation on track 0.
			this.skeletonAnimation.AnimationName = animation;	
			switch (args.State) {
				case AnimationState.attacking_projectile0:
				case AnimationState.attacking_1:
				case AnimationState.attacking_2:
				case AnimationState.attacking_bow0:
					// The duration is read from track 0 after the new animation was set, so the
					// wait equals the length of the attack clip that just started.
					StartCoroutine(CountAnimationStop(skeletonAnimation.state.GetCurrent(0).animation.duration));
					break;
				case AnimationState.attacking_finish_bow0:
					// After the bow finishing clip's length, the character is put back to Ground
					// rather than finishing an attack.
					StartCoroutine(ReturnIdle(skeletonAnimation.state.GetCurrent(0).animation.duration));
					break;
				default:
					break;
			}
			
		}

		private IEnumerator CountAnimationStop(float time) {
			yield return new WaitForSeconds(time);
			character.Attacks.FinishAttack();
		}

		private IEnumerator ReturnIdle(float time) {
			yield return new WaitForSeconds(time);
			character.State = CharacterState.Ground;
		}

        private IEnumerator NextActer(float time) {
            yield return new WaitForSeconds(time);
        }
    }
}
