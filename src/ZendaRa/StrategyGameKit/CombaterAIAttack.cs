/*
 * Init loads a fixed attack id from GameData into the attack list, gives each attack a cooldown
 * slot set to zero, and caches the main character, a reach distance and the child skeleton
 * animation. Attack plays a spark effect beside the head bone and passes the current attack to
 * DoAttack. WantsAttack always returns false and the attack-process hooks have empty bodies. The
 * only per-frame work is the cooldown countdown in Update, which is held back while the skeleton
 * is frozen, the game is paused or the character has no blood left.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;
using Spine;
namespace ZendaRa.StrategyGameKit
{
    public class CombaterAIAttack : Attacks
    {
        int currSelectAttack;
        bool isStartAttack = false;
        public Vector3 rightArmOrgPos;
        Character mainCharacter;
        float reachPos;
        bool isReachPos = false;

        bool isStartJump = false;
        SkeletonAnimation skelton;

        public override void Attack()
        {
            // The spark sits 0.6 units left of and below the head root bone, is parented to this
            // transform, and is passed 1 as its last argument.
            ParticleManager.Instance.PlayEffect(ParticleType.Spark,
                character.characterPartController.headRootBone.position + new Vector3(-0.6f, -0.6f, 0f),
                transform, 1);
            DoAttack(attacks[currentAttack]);
        }

        public override Movement Init(Character character)
        {
            Movement movement = base.Init(character);
            attacks = new List<AttackData>();
            string[] attackIds = new string[] { "1010" };
            // Ids missing from attackDataDictionary are skipped, so the attack list can end up
            // shorter than the id array.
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
            reachPos = GameData.Instance.gloabalConstantData.kongfuAttackPos;
            skelton = GetComponentInChildren<SkeletonAnimation>();
            return movement;
        }

        public override bool WantsAttack()
        {
            return false;
        }

        void Update()
        {
            // A skeleton time scale at or below 0.001 counts as frozen, and cooldowns do not tick
            // while it lasts.
            if (skelton.timeScale <= 0.001f)
            {
                return;
            }
            if (TimeManager.Instance.IsPaused || character.Blood <= 0f)
            {
                return;
            }

            if (coolDownTimes != null)
            {
                for (int i = 0; i < coolDownTimes.Length; i++)
                {
                    // Only positive slots count down, so a slot can end slightly below zero: 0.01
                    // left with a 0.016 frame leaves -0.006.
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
        /// Waits the given number of seconds, then raises isStartAttack.
        /// </summary>
        IEnumerator DelayAttack(float time)
        {
            yield return new WaitForSeconds(time);
            isStartAttack = true;
        }

    }
}
