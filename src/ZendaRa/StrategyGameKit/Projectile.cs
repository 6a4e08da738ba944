/*
 * Pooled projectile. CreateProjectile takes it from the pool by resourcePath, places it ahead of
 * the base position along the shot direction, rotates it to the shot, sets the collider offset and
 * calls Init. InitOnce caches the rigidbody, sprite and collider. Init resets the per-shot state,
 * sets the velocity, swaps the sprite for player shots, runs the SetLayerMask hook, and schedules
 * a return to the pool after projectileReturnTime. The hit methods only disable the component.
 * LauchDamageBox spawns damage boxes by id at the projectile's current position. Update and
 * SetLayerMask are virtual or private members with empty bodies here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Assertions;
using ZendaRa.Combat;

namespace ZendaRa.StrategyGameKit
{
    public class Projectile : PoolObject
    {
        private const int MAX_HIT = 10;
        /// <summary>
        /// Read by Init into groundLayerId right after SetLayerMask, so an override that sets it in
        /// SetLayerMask is picked up.
        /// </summary>
        protected int targetGroundLayer;
        protected bool isHitDefence;
        /// <summary>
        /// Instance ids of characters already hit; it is cleared on every Init, so a reused
        /// projectile starts with no hit record.
        /// </summary>
        protected HashSet<int> targetHashSet;
        protected float duration;
        protected Rigidbody2D rgdbody2D;
        protected SpriteRenderer spriteRenderer;
        protected Character character;
        protected Collider2D collider2D;
        protected ProjectileData projectileData;
        protected AttackData skillAttackData;
        protected RaycastHit2D[] raycastHit2DArray;
        protected string[] damageBoxArray;
        protected int layerMask;
        int groundLayerId;
        int defenceLayerId;
        int currPassiveNum;

        public Rigidbody2D Rigidbody2D
        {
            get
            {
                return rgdbody2D;
            }
        }
        
        public SpriteRenderer SpriteRenderer
        {
            get
            {
                return spriteRenderer;
            }
        }

        public Character Character
        {
            get
            {
                return character;
            }
        }

        public Collider2D Collider2D
        {
            get
            {
                return collider2D;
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

        /// <summary>
        /// The null checks make each lookup run once per pooled instance, and later uses keep the
        /// cached components. The collider lookup searches this object first, then its children.
        /// </summary>
        public override void InitOnce()
        {
            base.InitOnce();
            if (rgdbody2D == null)
            {
                rgdbody2D = GetComponent<Rigidbody2D>();
            }
            if (spriteRenderer == null)
            {
                spriteRenderer = GetComponentInChildren<SpriteRenderer>();
            }
            if (collider2D == null)
            {
                collider2D = GetComponentInChildren<Collider2D>();
            }
        }

        public virtual void Init(ProjectileData projectileData, Character parent, Vector2 shootVector, AttackData attackData)
        {
            // The hit methods disable the component and Init turns it back on, along with the
            // collider, for each new shot.
            this.enabled = true;
            this.character = parent;
            this.projectileData = projectileData;
            this.skillAttackData = attackData;
            // For example, a distance of 12 at speed 6 gives a duration of 2 seconds.
            duration = projectileData.distance / projectileData.speed;
            rgdbody2D.bodyType = RigidbodyType2D.Kinematic;
            collider2D.enabled = true;
            defenceLayerId = LayerMask.NameToLayer("Defence");
            currPassiveNum = 0;
            this.isHitDefence = false;
            // Damage box ids are '|'-separated in projectileData.damageBoxs, so "3|4" gives two
            // entries.
            damageBoxArray = projectileData.damageBoxs.Split('|');
            if (targetHashSet == null)
            {
                targetHashSet = new HashSet<int>();
            }
            else
            {
                targetHashSet.Clear();
            }
            // The body ends Dynamic before the velocity is assigned.
            rgdbody2D.bodyType = RigidbodyType2D.Dynamic;
            rgdbody2D.velocity = shootVector;
            raycastHit2DArray = new RaycastHit2D[MAX_HIT];
            // Only player shots take their sprite from the owner's weapon data; other shots keep
            // the prefab's sprite.
            if (spriteRenderer != null && parent.CharacterType == CharacterType.Player)
            {
                spriteRenderer.sprite = parent.WeaponData.shootTexture;
            }
            SetLayerMask();
            groundLayerId = targetGroundLayer;
            // The return time comes from the global constants, not from the duration computed
            // above.
            StartCoroutine(DestroySelf(GameData.Instance.gloabalConstantData.projectileReturnTime));
        }

        /// <summary>
        /// Returns the object to the pool after the given time, whether or not the projectile has
        /// hit anything.
        /// </summary>
        IEnumerator DestroySelf(float time)
        {
            yield return new WaitForSeconds(time);
            ResourceManager.Instance.ReturnObjectToPool(gameObject);
        }

        protected virtual void SetLayerMask()
        {

        }
        void Update()
        {
        }


        /// <summary>
        /// The spawn offset is colliderStartOffset's direction, turned by the shot's rotation and
        /// scaled by the length of projectileOffset. With a colliderStartOffset of (1, 0), a
        /// projectileOffset of (0.5, 0) and an upward shot, the projectile starts 0.5 units above
        /// basePosition.
        /// </summary>
        public static void CreateProjectile(ProjectileData projectileData, Character character, Vector3 basePosition, Vector3 shootVector, int direction, AttackData skillAttackData)
        {
            GameObject gameObject = ResourceManager.Instance.GetObjectFromPool(projectileData.resourcePath
                , true, 20, typeof(Projectile), false);
            Vector3 offest = Quaternion.FromToRotation(Vector3.right, shootVector) * projectileData.colliderStartOffset.normalized;
            gameObject.transform.position = basePosition + offest * projectileData.projectileOffset.magnitude;
            Collider2D collider2D = gameObject.GetComponent<Collider2D>();
            // Only a Collider2D on the root object gets its offset set here.
            if (collider2D != null)
            {
                collider2D.offset = projectileData.colliderStartOffset;
            }
            gameObject.transform.rotation = Quaternion.FromToRotation(Vector3.right, shootVector);
            Projectile projectile = gameObject.GetComponent<Projectile>();
            projectile.Init(projectileData, character, shootVector, skillAttackData);
        }

        /// <summary>
        /// Each id is looked up in explosionBoxDataDictionary, and an unknown id throws. Delays add
        /// up one after another. The position is read after each wait, so later boxes appear
        /// wherever the projectile is by then. Direction is 1 when localScale.x is positive and -1
        /// otherwise, including zero.
        /// </summary>
        protected virtual IEnumerator LauchDamageBox(string[] damageBoxArray, Character target = null)
        {
            int i = 0;
            while (i < damageBoxArray.Length)
            {
                string damageBoxId = damageBoxArray[i];
                Debug.Log(damageBoxId);
                DamageBoxData damageBoxData = GameData.Instance.explosionBoxDataDictionary[damageBoxId];
                if (damageBoxData.delayTime > 0)
                {
                    yield return new WaitForSeconds(damageBoxData.delayTime);
                }
                Vector3 basePosition = transform.position;
                int direction = transform.localScale.x > 0 ? 1 : -1;
                Vector3 colliderPosition = basePosition;
                ParticleManager.Instance.PlayEffect(damageBoxData.effectId, colliderPosition, character.transform, direction);
                // The damage box receives the projectile's current velocity, its data, the
                // optional target and the attack data.
                DamageBox.CreateDamageBox(damageBoxData, character, colliderPosition, direction, new Vector3(rgdbody2D.velocity.x, rgdbody2D.velocity.y, 0),
                    projectileData, target, skillAttackData);
                i++;
            }
        }

        /// <summary>
        /// Hits the ground.
        /// </summary>
        public virtual void HitGround()
        {
            // Only turns the component off; the next Init turns it back on.
            this.enabled = false;
        }

        /// <summary>
        /// Hits the opponent.
        /// </summary>
        /// <param name="parent">Parent.</param>
        public virtual void HitOpponent(Transform parent)
        {
            this.enabled = false;
        }

        /// <summary>
        /// Like the other hit methods, it only disables the component.
        /// </summary>
        protected virtual void HitDefence(GameObject target)
        {
            this.enabled = false;
        }

    }
}
