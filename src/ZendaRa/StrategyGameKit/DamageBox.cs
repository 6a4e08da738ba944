/*
 * A pooled hit area that CreateDamageBox takes from the pool, places with a direction-mirrored
 * offset and hands to Init. Init stores the attack data, builds a physics layer mask from the
 * owner's side and the box's target type, and starts a timer that returns the box to the pool
 * after its duration. Every frame Update runs a zero-distance box or circle cast at the current
 * position, filters the hits by target type, and damages each character at most once per use
 * through targetHashSet, adding any listed buffs. In NearestOpponent mode the box damages a single
 * character and then returns itself to the pool at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ZendaRa.Combat;
using ZendaRa;
using ZendaRa.StrategyGameKit;
using System.Linq;

namespace ZendaRa.StrategyGameKit
{
    public class DamageBox : PoolObject
    {
        /// <summary>
        /// Cap on hits read from one cast; colliders beyond the tenth are not seen in that frame.
        /// </summary>
        private const int MAX_HIT = 10;
        protected float duration;
        /// <summary>
        /// Instance ids of characters already damaged during this use of the box; it is cleared
        /// whenever the box goes back to the pool, so a reused box starts with no hit record.
        /// </summary>
        protected HashSet<int> targetHashSet;
        protected DamageBoxData damageBoxData;
        protected ProjectileData projectileData;
        protected AttackData skillAttackData;
        protected Character character;
        protected Vector3 damageCauserVelocity;
        protected RaycastHit2D[] raycastHit2DArray;
        protected int layerMask;
        Character projectileTarget;

        public DamageBoxData DamageBoxData
        {
            get
            {
                return damageBoxData;
            }
        }

        public ProjectileData ProjectileData
        {
            get
            {
                return projectileData;
            }
        }

        public AttackData SkillAttackData
        {
            get
            {
                return skillAttackData;
            }
        }

        public Character Character
        {
            get
            {
                return character;
            }
            set
            {
                character = value;
            }
        }

        public Vector3 DamageCauserVelocity
        {
            get
            {
                return damageCauserVelocity;
            }
        }

        /// <summary>
        /// All data is stored before the layer mask is built and the removal timer starts, so
        /// Update and Remove find it in place.
        /// </summary>
        public virtual void Init(DamageBoxData damageBoxData,
            Character parent,
            Vector3 damageCauserVelocity,
            ProjectileData projectileData,
            Character target,
            AttackData skillAttackData)
        {
            this.projectileData = projectileData;
            this.skillAttackData = skillAttackData;
            this.damageCauserVelocity = damageCauserVelocity;
            projectileTarget = target;
            raycastHit2DArray = new RaycastHit2D[MAX_HIT];
            character = parent;
            this.damageBoxData = damageBoxData;
            duration = damageBoxData.duration;
            // The set is created once per pooled instance and kept for later uses.
            if (targetHashSet == null)
            {
                targetHashSet = new HashSet<int>();
            }
            // The Head layer is in every mask, so the side of a head hit is checked again in
            // Update. For a Player owner, Opponent targets use Opponent and Head, Myself and
            // Teammate use Player and Head, and All uses all three layers. An Opponent owner swaps
            // Player and Opponent. For any other character type or target type, layerMask keeps
            // the value it already had.
            if (character.CharacterType == CharacterType.Player)
            {
                switch (damageBoxData.targetType)
                {
                    case TargetType.Opponent:
                    case TargetType.NearestOpponent:
                        layerMask = 1 << LayerMask.NameToLayer("Opponent") | 1 << LayerMask.NameToLayer("Head");
                        break;
                    case TargetType.Myself:
                    case TargetType.Teammate:
                        layerMask = 1 << LayerMask.NameToLayer("Player") | 1 << LayerMask.NameToLayer("Head");
                        break;
                    case TargetType.All:
                        layerMask = 1 << LayerMask.NameToLayer("Player") | 1 << LayerMask.NameToLayer("Opponent") | 1 << LayerMask.NameToLayer("Head");
                        break;
                }
            }
            else if (character.CharacterType == CharacterType.Opponent)
            {
                switch (damageBoxData.targetType)
                {
                    case TargetType.Opponent:
                    case TargetType.NearestOpponent:
                        layerMask = 1 << LayerMask.NameToLayer("Player") | 1 << LayerMask.NameToLayer("Head");
                        break;
                    case TargetType.Myself:
                    case TargetType.Teammate:
                        layerMask = 1 << LayerMask.NameToLayer("Opponent") | 1 << LayerMask.NameToLayer("Head");
                        break;
                    case TargetType.All:
                        layerMask = 1 << LayerMask.NameToLayer("Player") | 1 << LayerMask.NameToLayer("Opponent") | 1 << LayerMask.NameToLayer("Head");
                        break;
                }
            }
            // Removal is timed from Init, so a box with a duration of 0.3 returns to the pool 0.3
            // seconds after it is created.
            StartCoroutine(Remove());
        }

        IEnumerator Remove()
        {
            yield return new WaitForSeconds(duration);
            ResourceManager.Instance.ReturnObjectToPool(gameObject);
            // The hit record is cleared after the return call, so the next use starts empty.
            targetHashSet.Clear();
        }

        /// <summary>
        /// No movement and no cast order matter here: each frame tests only what overlaps the box
        /// at its current position, and the hash set keeps repeated frames from damaging the same
        /// character twice.
        /// </summary>
        void Update()
        {
            int hitCount = 0;
            switch (damageBoxData.boxType)
            {
                case BoxType.Square:
                    // A zero direction and zero distance make the cast an overlap test at the
                    // position. The angle is fixed at 0, so the box stays axis-aligned whatever
                    // the transform's rotation.
                    hitCount = Physics2D.BoxCastNonAlloc(new Vector2(transform.position.x, transform.position.y), damageBoxData.boxSize, 0f, Vector2.zero, raycastHit2DArray, 0f, layerMask);
                    break;
                case BoxType.Circle:
                    // The circle radius is half of boxSize.x, so a boxSize.x of 3 gives a radius
                    // of 1.5. Any other box type leaves hitCount at 0, and the method returns.
                    hitCount = Physics2D.CircleCastNonAlloc(new Vector2(transform.position.x, transform.position.y), damageBoxData.boxSize.x / 2f, Vector2.zero, raycastHit2DArray, 0f, layerMask);
                    break;
            }
            if (hitCount <= 0)
            {
                return;
            }
            int characterId = 0;
            for (int i = 0; i < hitCount; i++)
            {
                CharacterHurtBox hurtBox = raycastHit2DArray[i].collider.gameObject.GetComponent<CharacterHurtBox>();
                // For Myself boxes, hurt boxes that belong to any character other than the owner
                // are skipped.
                if (damageBoxData.targetType == TargetType.Myself && (hurtBox != null && hurtBox.Character != character))
                {
                    continue;
                }
                if (hurtBox == null)
                {
                    continue;
                }
                if (hurtBox.Character == null)
                {
                    continue;
                }
                // Aimed at the other side, hurt boxes of the owner's own side (heads share the Head
                // layer) are skipped.
                if ((damageBoxData.targetType == TargetType.Opponent || damageBoxData.targetType == TargetType.NearestOpponent) && hurtBox.Character.CharacterType == character.CharacterType)
                {
                    continue;
                }
                // Deduplication is by character, not by collider. If a body hurt box and a head
                // hurt box of the same character are both in the cast, the character is damaged
                // once.
                characterId = hurtBox.Character.GetInstanceID();
                if (targetHashSet.Contains(characterId))
                {
                    continue;
                }
                targetHashSet.Add(characterId);
                DamageInfo damageInfo = null;
                // With no projectile target, the first hit that passes the filters is damaged.
                // With a target, only that character is, and every other hit is passed over.
                if (damageBoxData.targetType == TargetType.NearestOpponent)
                {
                    if (projectileTarget == null || hurtBox.Character == projectileTarget)
                    {
                        damageInfo = new DamageInfo(this, damageCauserVelocity, projectileData, skillAttackData);
                        hurtBox.Damage(damageInfo);
                        // The box goes back to the pool and its set is cleared before the buff
                        // step. Returning here also drops the rest of this frame's hits.
                        ResourceManager.Instance.ReturnObjectToPool(base.gameObject);
                        targetHashSet.Clear();
                        DealWithBuffIfExist(this.Character, hurtBox.Character, skillAttackData, hurtBox.transform);
                        return;
                    }
                    continue;
                }
                // In every mode except NearestOpponent, every new character in the cast is damaged
                // in the same frame, and each one gets the buffs.
                damageInfo = new DamageInfo(this, damageCauserVelocity, projectileData, skillAttackData);
                hurtBox.Damage(damageInfo);
                DealWithBuffIfExist(this.Character, hurtBox.Character, skillAttackData, hurtBox.transform);
            }
        }

        /// <summary>
        /// damageBoxData.buffId is split on '|', and each part found in buffDataDictionary is added
        /// through BuffSystem, with the hurt box transform as the parent. Unknown ids and empty
        /// parts are skipped: "201|202" gives two buffs, while "201||x" gives at most one.
        /// </summary>
        protected void DealWithBuffIfExist(Character attackCharacter, Character acceptCharacter, AttackData attackData, Transform parent)
        {
            Dictionary<string, BuffData> dictionary = GameData.Instance.buffDataDictionary;
            string[] strArray = damageBoxData.buffId.Split('|');
            for (int i = 0; i < strArray.Length; i++)
            {
                if (dictionary.ContainsKey(strArray[i]))
                {
                    BuffData buffData = dictionary[strArray[i]];
                    BuffSystem.Instance.AddBuff(buffData, attackCharacter, acceptCharacter, attackData, parent);
                }
            }
        }

        /// <summary>
        /// The offset's x is multiplied by direction. An offset of (1, 0.5, 0) with direction -1
        /// places the box at basePosition + (-1, 0.5, 0).
        /// </summary>
        public static void CreateDamageBox(DamageBoxData damageBoxData,
            Character character, Vector3 basePosition,
            int direction,
            Vector3 projectileVelocity,
            ProjectileData projectileData = null,
            Character target = null, AttackData attackData = null)
        {
            GameObject gameObject = ResourceManager.Instance.GetObjectFromPool("damage_box", true, 5
                , typeof(DamageBox), true);
            // The local position and rotation are reset, so a reused pooled object keeps no
            // earlier transform. The world position is then set below.
            gameObject.transform.localPosition = Vector3.zero;
            gameObject.transform.localRotation = Quaternion.identity;
            if (gameObject != null)
            {
                if (projectileData != null)
                {
                    // Only projectile boxes are turned to face their velocity; others keep the
                    // identity rotation. The cast in Update passes angle 0, so this rotation does
                    // not turn the hit area.
                    gameObject.transform.rotation = Quaternion.FromToRotation(Vector3.right, projectileVelocity.normalized);
                }
                gameObject.transform.position = basePosition + new Vector3(direction * damageBoxData.offset.x, damageBoxData.offset.y, damageBoxData.offset.z);
                DamageBox component = gameObject.GetComponent<DamageBox>();
                component.Init(damageBoxData, character, projectileVelocity, projectileData, target, attackData);
            }
        }
    }
}
