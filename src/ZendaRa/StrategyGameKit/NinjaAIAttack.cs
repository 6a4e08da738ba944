/*
 * Ranged AI attack that loads a single attack id from GameData in Init, keeps cooldown slots, and
 * caches the main character and a reach distance. WantsAttack always returns false. When Attack is
 * called on a living character, it aims from the weapon shoot position at the main character's
 * head bone and runs the current attack through DoAttack. The LauchProjectile override fires each
 * listed projectile along that aim. Update counts cooldowns down unless the game is paused or the
 * character has no blood left. Unlike the other AI attacks shown, it has no skeleton time-scale
 * check.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;
using Spine;
namespace ZendaRa.StrategyGameKit
{
    public class NinjaAIAttack : Attacks
    {
        int currSelectAttack;
        bool isStartAttack = false;
        public Vector3 rightArmOrgPos;
        Character mainCharacter;
        float reachPos;
        bool isReachPos = false;

        bool isStartJump = false;

        public override void Attack()
        {
            Debug.Log("Ninjia attack");
            if (character.Blood > 0)
            {
                // The aim is normalized and scaled to speed 8. A head 4 units right of and 3 units
                // above the weapon gives (0.8, 0.6) * 8 = (6.4, 4.8).
                shootVector = (mainCharacter.characterPartController.headRootBone.position - character.characterPartController.weaponShootPos.position).normalized * 8f;

                DoAttack(attacks[currentAttack]);
            }
        }

        public override Movement Init(Character character)
        {
            Movement movement = base.Init(character);
            attacks = new List<AttackData>();
            // Ids missing from attackDataDictionary are skipped, which leaves the attack list
            // shorter.
            string[] attackIds = new string[] { "1009" };
            for (int i = 0; i < attackIds.Length; i++)
            {
                if (GameData.Instance.attackDataDictionary.ContainsKey(attackIds[i]))
                {
                    AttackData attackData = GameData.Instance.attackDataDictionary[attackIds[i]];
                    attacks.Add(attackData);
                }
            }

            coolDownTimes = new float[attacks.Count];
            coolDownTimes = new float[attacks.Count];
            for (int i = 0; i < coolDownTimes.Length; i++)
            {
                coolDownTimes[i] = attacks[i].coolDownTime;
                // Each slot ends at zero, so every loaded attack starts ready.
                coolDownTimes[i] = 0f;
            }

            currentAttack = 0;
            mainCharacter = GameData.Instance.dataUnion.mainCharacter;
            // The reach distance comes from ninjaAttackPos in the global constants.
            reachPos = GameData.Instance.gloabalConstantData.ninjaAttackPos;
            return movement;
        }

        public override bool WantsAttack()
        {
            return false;
        }

        void Update()
        {
            if (TimeManager.Instance.IsPaused || character.Blood <= 0f)
            {
                return;
            }

            if (coolDownTimes != null)
            {
                for (int i = 0; i < coolDownTimes.Length; i++)
                {
                    // Only positive slots count down, so a slot can end slightly below zero.
                    if (coolDownTimes[i] > 0)
                    {
                        coolDownTimes[i] -= Time.deltaTime;
                    }
                }
            }
        }

        public override void AttackProcessStart()
        {
        }

        public override void AttackProcessStay()
        {
        }

        public override void AttackProcessEnd()
        {
        }

        public override void FinishAttack()
        {
        }

        /// <summary>
        /// shootVector is fixed when Attack runs, so every projectile in one attack uses that aim
        /// even if the target moves during the delays. Delays add up from one id to the next, and
        /// an unknown id makes the dictionary indexer throw.
        /// </summary>
        protected override IEnumerator LauchProjectile(string[] segmentArray, AttackData attackData)
        {
            int i = 0;
            while (i < segmentArray.Length)
            {
                string projectileId = segmentArray[i];
                ProjectileData projectileData = GameData.Instance.projectileDataDictionary[projectileId];
                if (projectileData.delayTime > 0)
                {
                    yield return new WaitForSeconds(projectileData.delayTime);
                }

                if (projectileData.parentShift > 0)
                {
                    character.PushCharacter(projectileData.parentShift, projectileData.parentShiftTime, character.LastFacedDirection);
                }
                ParticleManager.Instance.PlayEffect(projectileData.launchEffectId, character.RightSidesPosition, character.transform, character.LastFacedDirection);
                Projectile.CreateProjectile(projectileData, character, character.characterPartController.weaponShootPos.position, shootVector, character.LastFacedDirection, attackData);
                i++;
            }

        }

        /// <summary>
        /// Waits the given number of seconds, then raises isStartAttack.
        /// </summary>
        IEnumerator DelayAttack(float time)
        {
            yield return new WaitForSeconds(time);
            isStartAttack = true;
        }

    }
}
