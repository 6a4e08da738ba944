/*
 * Base behaviour for character AI. Init stores the owning Character, and UpdateTimer runs a
 * countdown that is refilled from decisionInterval each time it runs out. The class also declares
 * virtual hooks for deciding state, sensing, damage, death, reset and the attack phases. Here the
 * hooks do nothing or return defaults, so subclasses override only what they need.
 */
using UnityEngine;

namespace ZendaRa.StrategyGameKit {
	public class AI : MonoBehaviour {
		[Tooltip("How long between decisions, increasing this improves performance but makes the enemey less responsive.")]
		public float decisionInterval;

		protected float decisionTimer;
		protected Character character;

		public virtual CharacterPart DamagePart { get; set; }

		/// <summary>
		/// Subtracts the frame time and returns true once the countdown is at or below zero, then
		/// refills it; any overshoot is dropped. The timer starts at 0, so with an interval of 0.5
		/// and frames of 0.2 the first call returns true, and after that every third call does
		/// (0.3, 0.1, then -0.1).
		/// </summary>
		public virtual bool UpdateTimer() {
			this.decisionTimer -= TimeManager.FrameTime;
			if (this.decisionTimer <= 0.0f) {
				this.decisionTimer = this.decisionInterval;
				return true;
			}

			return false;
		}

		public virtual CharacterState Decide() {
			return CharacterState.Default;
		}

		public virtual bool Sense() {
			return false;
		}

		public virtual void Init(Character character) {
			this.character = character;
		}

		public virtual Character CurrentTarget { get; set; }

		public virtual void Damaged(DamageInfo info) {
		}

		public virtual void Killed(DamageInfo info) {
		}

		public virtual void Reset() {
        }

		public virtual void AttackProcessStart() {
		}

		public virtual void AttackProcessStay() {
		}
		
		public virtual void AttackProcessRush() {
		}

		public virtual void AttackProcessEnd() {
		}
    }
}
