/*
 * Ranged attack controller for a wizard opponent. Init loads attack 1008, picks a random stopping
 * x between xMin and xMax, and starts raising hit precision over time. Once the character's x
 * reaches that value or less and the cooldown allows, WantsAttack calls SetShoot. SetShoot aims at
 * the main character with a precision-percent chance of a real hit and solves a fixed-speed
 * ballistic launch angle into shootVector. LauchProjectile then fires each projectile of the
 * attack along that vector.
 */
using UnityEngine;
using System.Collections;
using Spine.Unity;

namespace ZendaRa.StrategyGameKit
{

    public class WizardAIAttack : Attacks
    {
        float prepareAnimationTimer;
        float prepareAnimationTime;

        float attackAnimationTimer;

        public const float MaxXGap = 1;
        public const float MaxScreenBoundGap = 0.2f;
        public static float TRIGER_GAP = 2.0f;
        public const float ForceFractor = 5;
        Quaternion armRootBaseRotation = new Quaternion(0, 0, -0.9f, 0.9f);
        Quaternion rightHandBaseRotation = new Quaternion(0, 0, -1f, 0.21f);
        Quaternion waistBaseRotation = new Quaternion(0, 0, -1f, 0.21f);
        int currSelectAttack;
        bool isStartAttack;

        public Vector3 rightArmOrgPos;

        private Character mainCharacter;

        /// <summary>
        /// Percent chance, from 0 to 100, that a shot aims at the main character's body.
        /// </summary>
        private float currPrecision;
        Vector3 wantsAttackDir;

        private float reachPos;
        private bool isReachPos;
        bool isInCantDo;
        public float xMin;
        public float xMax;
        SkeletonAnimation skelton;
        public float slowScale;
        #region public method

        public override void Attack()
        {
            DoAttack(attacks[currentAttack]);
        }

        public override Movement Init(Character character)
        {
            Movement baseMovement = base.Init(character);
            attacks = new System.Collections.Generic.List<AttackData>();
            string[] attackArray = new string[1] { "1008" };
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

                coolDownTimes[i] = 0;
            }
            currentAttack = 0;
            mainCharacter = GameData.Instance.dataUnion.mainCharacter;
            // The cast truncates a fractional initialPrecision, so 12.7 starts at 12.
            currPrecision = (int)character.NpcData.initialPrecision;
            // Stopping first keeps a repeated Init from running two precision ramps at once.
            StopAllCoroutines();
            StartCoroutine(UpdatePrecision());
            reachPos = Random.Range(xMin, xMax);
            skelton = GetComponentInChildren<SkeletonAnimation>();
            return baseMovement;
        }

        /// <summary>
        /// Adds initialPrecision every addPrecisionInterval seconds and stops at lastPrecision:
        /// with 20, 3 s and 70 it reads 40, then 60, then 80 capped to 70 at 9 s. After the loop
        /// ends, a drop from ResetPrecision is not ramped back up.
        /// </summary>
        IEnumerator UpdatePrecision()
        {
            while (true)
            {
                yield return new WaitForSeconds(character.NpcData.addPrecisionInterval);
                currPrecision += character.NpcData.initialPrecision;

                if (currPrecision >= character.NpcData.lastPrecision)
                {
                    currPrecision = character.NpcData.lastPrecision;
                    break;
                }
            }
        }

        public void ResetPrecision()
        {
            // With precisionMissPercent 0.3, about 30% of hits send precision back to
            // initialPrecision.
            float ret = UnityEngine.Random.Range(0f,1f);
            if(ret <=  GameData.Instance.gloabalConstantData.precisionMissPercent)
            {
                currPrecision = character.NpcData.initialPrecision;
            }

        }

        public override bool WantsAttack()
        {
            if (!enabled)
                return false;

            if (character.isDontAttack)
                return false;


            if (character.Blood <= 0)
                return false;
            {
                if (currentAttack >= 0 && coolDownTimes[currentAttack] <= 0 && isReachPos)
                {
                    // Aim is recomputed each time an attack is allowed, so shootVector is current
                    // before Attack fires.
                    SetShoot();
                    return true;
                }

                if (currentAttack == -1 && coolDownTimes[0] <= 0 && isReachPos)
                {
                    SetShoot();
                    currentAttack = 0;
                    return true;
                }


                return false;
            }
        }

        public override void FinishAttack()
        {
            base.FinishAttack();
        }

        #endregion

        #region private method
        void SetShoot()
        {
            Vector3 target = mainCharacter.characterPartController.headRootBone.position + new Vector3(0, 0.4f, 0);

            Vector3 leftfootBone = mainCharacter.characterPartController.leftFootRootBone.position;


            Vector3 posA = character.characterPartController.weaponShootPos.position;

            int precision = (int)currPrecision;
            // Both bounds are ints, so the roll is a whole number from 0 to 99; precision 40 hits
            // on rolls 0 to 39, which is 40% of rolls.
            float roll = Random.Range(0, 100);
            if (roll < precision)
            {
                // A hit lands at a random point between just above the head and the left foot.
                target = Vector3.Lerp(target, leftfootBone, Random.Range(0.0f, 1.0f));
                ResetPrecision();
            }
            else
            {
                // A miss shifts the target sideways: a positive float offset of 4 to 7 units when
                // side is 0, otherwise a negative offset from the integer overload.
                int side = Random.Range(0, 2);
                float sideShift = side == 0 ? Random.Range(4f, 7f) : Random.Range(-5, -9);
                target += new Vector3(sideShift, 0, 0);
            }

            // Shots start from a leftward direction that is rotated about z by the solved angle.
            Vector3 baseDir = Vector3.left;

            float launchSpeed = 6;
            //将时间转换为游戏场景下的速度
            float gravity = -9.8f * slowScale;
            //首先求出目标点和发射点，在X轴和Y轴上的距离。
            float posX = posA.x - target.x;
            float posY = posA.y - target.y;
            //求出中间值k 带入公式之中，然后求得B的值。
            float tempK = gravity * posX / (2 * launchSpeed * launchSpeed);
            // With k = g·posX/(2·v²), b is the tangent of the launch angle, a root of k·b² − b +
            // (k + posY/posX) = 0. A negative discriminant makes Sqrt return NaN, meaning no angle
            // reaches the target at this speed.
            float b = (1 - Mathf.Sqrt(1 - 4 * tempK * (tempK + posY / posX))) / (2 * tempK);
            //求出角度，
            float angle = Mathf.Rad2Deg * Mathf.Atan(b);
            //转换成实际的Vector的向量
            Vector3 shootDir = Quaternion.Euler(0, 0, angle) * baseDir;
            // Worked case: shooter 3 units right of the target at equal height, slowScale 1. Then
            // k ≈ -0.408, b ≈ -0.518 and angle ≈ -27.4°, which turns Vector3.left into about
            // (-0.89, 0.46), an up-left shot whose flat range 36·sin(54.8°)/9.8 is 3.
            wantsAttackDir = new Vector3(shootDir.x, shootDir.y, 0);
            // An unreachable target falls back to a flat leftward shot at launch speed; slowScale
            // 0 also lands here, because k becomes 0 and b is 0/0.
            if (float.IsNaN(b))
            {
                Debug.Log("怪物给定攻击速度超出了范围");
                shootVector = baseDir * launchSpeed;

            }
            else
            {
                shootVector = shootDir * launchSpeed;
            }




        }


        void Update()
        {

            // A frozen skeleton, such as one under a slow buff of 100% or more, pauses both
            // cooldowns and arrival checks.
            if (skelton.timeScale <= 0.001f)
                return;

            // Unlike the pause and death check below, cooldowns here keep counting while the game
            // is paused or the character is dead.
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


            if (TimeManager.Instance.IsPaused || character.State == CharacterState.Dead)
                return;

            if (!isReachPos)
            {
                if (transform.position.x <= reachPos)
                {
                    isReachPos = true;
                    character.moveDirection.horizontalDirection = Direction.None;
                }
            }
        }


        void RotateBowAndArrow()
        {
        }


        #endregion
        protected override IEnumerator LauchProjectile(string[] segmentArray, AttackData attackData)
        {
            for (int i = 0; i < segmentArray.Length; i++)
            {
                string projectileId = segmentArray[i];
                // The indexer throws KeyNotFoundException for an unknown projectile id.
                ProjectileData projectileData = GameData.Instance.projectileDataDictionary[projectileId];
                if (projectileData.delayTime > 0)
                {
                    // Delays add up in order, so delays of 0.2 and 0.3 fire at 0.2 s and 0.5 s.
                    yield return new WaitForSeconds(projectileData.delayTime);
                }

                if (projectileData.parentShift > 0)
                {
                    character.PushCharacter(projectileData.parentShift, projectileData.parentShiftTime, character.LastFacedDirection);
                }


                ParticleManager.Instance.PlayEffect(projectileData.launchEffectId, character.RightSidesPosition, character.transform, character.LastFacedDirection);
                // Every projectile of the attack uses the shootVector from the latest SetShoot.
                Projectile.CreateProjectile(projectileData, character, character.characterPartController.weaponShootPos.position, shootVector, character.LastFacedDirection, attackData);
            }
        }
    }

}
