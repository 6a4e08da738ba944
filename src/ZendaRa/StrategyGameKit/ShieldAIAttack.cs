/*
 * Melee attack controller for a shield opponent. Init loads attack 1006 from GameData with a ready
 * cooldown. Update counts cooldowns down and notices when the character's x reaches the configured
 * near-attack position. WantsAttack allows an attack only after that point and only once the
 * cooldown is spent. Attack then runs the selected AttackData through the base DoAttack.
 */
using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    public class ShieldAIAttack : Attacks
    {
        int currSelectAttack;
        bool isStartAttack;
        public Vector3 rightArmOrgPos;
        private Character mainCharacter;

        private float reachPos;
        private bool isReachPos;


        public override void Attack()
        {
            // Stops any coroutines still running on this component before the new attack starts.
            StopAllCoroutines();
            DoAttack(attacks[currentAttack]);
        }


        public override Movement Init(Character character)
        {
            Movement baseMovement = base.Init(character);
            attacks = new System.Collections.Generic.List<AttackData>();
            string[] attackArray = new string[1] { "1006" };
            for (int i = 0; i < attackArray.Length; i++)
            {
                if (GameData.Instance.attackDataDictionary.ContainsKey(attackArray[i]))
                {
                    AttackData attackData = GameData.Instance.attackDataDictionary[attackArray[i]];
                    attacks.Add(attackData);
                }
            }
            coolDownTimes = new float[attacks.Count];
            coolDownTimes = new float[attacks.Count];
            for (int i = 0; i < coolDownTimes.Length; i++)
            {

                coolDownTimes[i] = attacks[i].coolDownTime;
            
                // Every cooldown ends up at 0, so the first attack is available as soon as the
                // character arrives.
                coolDownTimes[i] = 0;
            }
            currentAttack = 0;
            mainCharacter = GameData.Instance.dataUnion.mainCharacter;
            reachPos = GameData.Instance.gloabalConstantData.nearAttackPos;
            return baseMovement;
        }


        public override bool WantsAttack()
        {
            if (!enabled)
                return false;

            if (character.Blood <= 0)
                return false;
            {
                if (currentAttack >= 0 && coolDownTimes[currentAttack] <= 0 && isReachPos)
                {
                    return true;
                }

                // A currentAttack of -1 is turned back into slot 0 once that slot is ready.
                if (currentAttack == -1 && coolDownTimes[0] <= 0 && isReachPos)
                {
                    currentAttack = 0;
                    return true;
                }

                return false;
            }

        }


        void Update()
        {

            // While the game is paused or the character is dead, cooldowns freeze and arrival is
            // not checked.
            if (TimeManager.Instance.IsPaused || character.State == CharacterState.Dead)
                return;

            if (coolDownTimes != null)
            {
                for (int i = 0; i < coolDownTimes.Length; i++)
                {
                    if (coolDownTimes[i] > 0)
                    {
                        coolDownTimes[i] -= Time.deltaTime;
                    }
                }
            }

            if (!isReachPos)
            {
                // This latches once: the first frame x is at or below reachPos (for example 1.98
                // against 2), horizontal movement stops and the flag stays set.
                if (transform.position.x <= reachPos)
                {
                    isReachPos = true;
                    character.moveDirection.horizontalDirection = Direction.None;
                }
            }
        }
    }
}
