/*
 * Melee attack controller for a sword opponent. Init loads attack 1005 with its cooldown starting
 * at zero and reads the near-attack x from global constants. Update ticks cooldowns and records
 * arrival once the character's x reaches that value or less. WantsAttack says yes only when the
 * character is enabled, alive, arrived and off cooldown. Attack then runs the chosen AttackData
 * through DoAttack.
 */
using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    public class SwordAIAttack:Attacks
    {
        int currSelectAttack;
        bool isStartAttack;
        public Vector3 rightArmOrgPos;
        private Character mainCharacter;

        private float reachPos;
        private bool isReachPos;


        public override void Attack()
        {
            // Cancels coroutines left on this component from an earlier attack before starting the
            // next one.
            StopAllCoroutines();
            DoAttack(attacks[currentAttack]);
        }


        public override Movement Init(Character character)
        {
            Movement baseMovement = base.Init(character);
            attacks = new System.Collections.Generic.List<AttackData>();
            string[] attackArray = new string[1] { "1005" };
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
            
                // Cooldowns start at zero, so the opponent can strike on the first frame after it
                // arrives.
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

                // When currentAttack is -1, slot 0 is selected again as soon as its cooldown has
                // run out.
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

            // Pause or death stops both the cooldown countdown and the arrival test for this
            // frame.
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
                // Set only once: when x first drops to reachPos or below, for example 1.98 with
                // reachPos 2, the character stops moving horizontally and stays marked as arrived.
                if (transform.position.x <= reachPos)
                {
                    isReachPos = true;
                    character.moveDirection.horizontalDirection = Direction.None;
                }
            }
        }
    }
}
