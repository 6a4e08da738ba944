/*
 * AI attack that moves through a one-way sequence driven by the x position. When x falls to
 * reachThrowPos, Update sets isReachThrowPos and clears the horizontal direction. WantsAttack then
 * picks the throw (attack index 1) and sets a shoot vector toward the main character. After the
 * throw, FinishAttack marks it done and turns the character left. Update then clears the direction
 * again once x reaches reachPos, and from there WantsAttack picks the melee attack (index 0)
 * whenever its cooldown has run out. The LauchProjectile override fires the throw from the weapon
 * shoot position along the chosen shoot vector.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Spine.Unity;
using Spine;
namespace ZendaRa.StrategyGameKit
{
    public class HulkAIAttack : Attacks
    {
        int currSelectAttack;
        bool isStartAttack = false;
        public Vector3 rightArmOrgPos;
        Character mainCharacter;
        float reachPos;
        public float reachThrowPos;
        /// <summary>
        /// Raised once, the first time x is at or below reachThrowPos.
        /// </summary>
        bool isReachThrowPos = false;
        bool isReachPos = false;
        /// <summary>
        /// Set when the throw is chosen or finished; it keeps the throw from being picked again.
        /// </summary>
        bool isFinishThrowAttack = false;
        SkeletonAnimation skelton;

        public override void Attack()
        {
            // Ends every coroutine this component is still running before the new attack begins.
            StopAllCoroutines();
            DoAttack(attacks[currentAttack]);
        }

        public override Movement Init(Character character)
        {
            Movement movement = base.Init(character);
            attacks = new List<AttackData>();
            // When both ids exist, the attack indices follow the array, so index 1 is the attack
            // that WantsAttack uses as the throw. A missing id moves the next id down one index.
            string[] attackIds = new string[] { "1011", "1012" };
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
                coolDownTimes[i] = 0f;
            }

            currentAttack = 0;
            mainCharacter = GameData.Instance.dataUnion.mainCharacter;
            // The melee stop point comes from giantAttackPos in the global constants.
            reachPos = GameData.Instance.gloabalConstantData.giantAttackPos;
            skelton = GetComponentInChildren<SkeletonAnimation>();
            return movement;
        }
        /// <summary>
        /// Runs the base finish first. While the melee point is not yet reached, this is the end of
        /// the throw: the throw is marked done, the state becomes Ground, and the horizontal
        /// direction is set back to Left.
        /// </summary>
        public override void FinishAttack()
        {
            base.FinishAttack();
            if (!isReachPos)
            {
                isFinishThrowAttack = true;
                character.State = CharacterState.Ground;
                character.moveDirection.horizontalDirection = Direction.Left;
            }
        }

        public override bool WantsAttack()
        {
            if (!this.enabled)
            {
                return false;
            }
            if (character.Blood <= 0f)
            {
                return false;
            }
            // Vector from the weapon shoot position to the main character; only its direction is
            // used.
            Vector3 distanceVector = mainCharacter.transform.position - character.characterPartController.weaponShootPos.position;
            // The first branch needs a valid attack index whose own cooldown has run out.
            if (currentAttack >= 0 && coolDownTimes[currentAttack] <= 0)
            {
                if (!isFinishThrowAttack && isReachThrowPos)
                {
                    isFinishThrowAttack = true;
                    currentAttack = 1;
                    // The throw speed is 20 along the aim. A target 10 units straight to the left
                    // gives (-20, 0, 0).
                    shootVector = distanceVector.normalized * 20;

                    return true;
                }
                else if(isReachPos)
                {
                    currentAttack = 0;
                    return true;
                }
            }
            // When currentAttack is -1, slot 0's cooldown gates both choices. A throw chosen here
            // uses speed 15 and leaves isFinishThrowAttack for FinishAttack to set.
            if (currentAttack == -1
                && coolDownTimes[0] <= 0)
            {
                if (!isFinishThrowAttack && isReachThrowPos)
                {
                    currentAttack = 1;
                    shootVector = distanceVector.normalized * 15;
                    return true;
                }
                else if (isReachPos)
                {
                    currentAttack = 0;
                    return true;
                }
            }
            return false;
        }

        void Update()
        {
            // A skeleton time scale at or below 0.001 counts as frozen, which also stops the
            // position checks below.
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
                    if (coolDownTimes[i] > 0)
                    {
                        coolDownTimes[i] -= Time.deltaTime;
                    }
                }
            }

            // The throw point is checked before the melee point and returns for that frame. With
            // reachThrowPos at 5, a step from x 5.2 to 4.9 raises the flag at 4.9.
            if (!isReachThrowPos && transform.position.x <= reachThrowPos)
            {
                isReachThrowPos = true;
                character.moveDirection.horizontalDirection = Direction.None;
                return;
            }

            // The melee stop is checked only after the throw is done, so passing reachPos before
            // the throw has no effect.
            if (isFinishThrowAttack
                && !isReachPos
                )
            {
                if (transform.position.x <= reachPos)
                {
                    isReachPos = true;
                    character.moveDirection.horizontalDirection = Direction.None;
                }
            }
        }

        /// <summary>
        /// Each id in the list is fired in order. Delays add up: delays of 0.2 and 0.3 fire the
        /// second projectile 0.5 seconds after the start. An id missing from
        /// projectileDataDictionary makes the indexer throw, and the remaining ids are not fired.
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
                    // A positive parentShift pushes the owner toward its last facing direction
                    // before the shot.
                    character.PushCharacter(projectileData.parentShift, projectileData.parentShiftTime, character.LastFacedDirection);
                }
                ParticleManager.Instance.PlayEffect(projectileData.launchEffectId, character.RightSidesPosition, character.transform, character.LastFacedDirection);
                Projectile.CreateProjectile(projectileData, character, character.characterPartController.weaponShootPos.position, shootVector, character.LastFacedDirection, attackData);
                i++;
            }

        }



    }
}
