/*
 * Base hurtbox attached under a Character. Start finds the owning Character among its parents.
 * Damage pushes that character using the damage box's shift values and marks it Dead if its blood
 * is already zero or less. The opponent and player hurtboxes call this Damage first and then
 * compute their own damage.
 */
using UnityEngine;
using Helper;

namespace ZendaRa.StrategyGameKit
{
	//hurt box for attack
    public class CharacterHurtBox : MonoBehaviour, IHurtable 
    {
		
		public CharacterPart part;
		protected Character character;

        public virtual Character Character
        {
            get
            {
                return character;
            }          
        }

        protected virtual void Awake()
        {}

        protected virtual void Start()
        {
            if (character == null)
            {
                // Searched only when not yet set; GetComponentInParent also checks this object
                // itself.
                character = gameObject.GetComponentInParent<Character>();
            }
            if(character == null)
            {
                Debug.LogError("Unable to find Enemy for EnemyHurtBox");
            }
        }
        public virtual void Damage(DamageInfo info)
        {
            
            Character targetCharacter = info.DamageBox.Character;
			DamageBoxData damageBoxData = info.DamageBox.DamageBoxData;
			// Determine the direction of the hit
			Vector3 hitPosition = info.DamageBox.transform.position;
			Vector3 enemyPosition = character.transform.position;
			
			// The push points away from the hit: a damage box at larger x than the character gives
			// -1.
			int hitDirection = hitPosition.x > enemyPosition.x ? -1 : 1;
			if (damageBoxData.targetShift > 0f) {
				character.PushCharacter(damageBoxData.targetShift, damageBoxData.targetShiftTime, hitDirection);
			}
           
			if (character.Blood <= 0f) {
				// Set the state to dead
				character.State = CharacterState.Dead;
			}
        }
    }
}
