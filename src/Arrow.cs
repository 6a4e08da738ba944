/*
 * Drives a pooled arrow-style projectile from launch to impact. Init releases any leftover
 * effects, then picks sound, attached particle effect, gravity and sprite visibility from the
 * attack's skill type, while FixedUpdate keeps the body facing its velocity in flight.
 * OnTriggerEnter2D filters hurt boxes and records each struck character once. For non-passing
 * projectiles it then starts the damage boxes and makes the arrow stick, bounce or despawn
 * depending on the part hit. The particles list is shared state: Init and the opponent, helmet and
 * fireball hit paths return its effects to the pool and clear it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZendaRa.StrategyGameKit;
using ZendaRa;

public class Arrow : Projectile
{
    /// <summary>
    /// Velocity captured at the moment of impact, before the body is frozen or its velocity is
    /// zeroed.
    /// </summary>
    Vector2 speed;
    /// <summary>
    /// Gravity scale used only for MonsterMagician shots; the other skill types set 0 or 1.
    /// </summary>
    public float wizardMlowScale;
    AttackData attackData;
    /// <summary>
    /// Effects attached to this arrow in Init, kept so they can be handed back to the pool on a hit
    /// or at the next Init.
    /// </summary>
    List<GameObject> particles = new List<GameObject>();

    void FixedUpdate()
    {
        // Turns the body to face its velocity so it points along its arc; e.g. velocity (1, 1)
        // gives 45° and (0, -1) gives 270°.
        rgdbody2D.rotation = Quaternion.FromToRotation(Vector3.right, rgdbody2D.velocity).eulerAngles.z;
    }

    public override void Init(ZendaRa.StrategyGameKit.ProjectileData projectileData, ZendaRa.StrategyGameKit.Character parent, Vector2 shootVector, AttackData attackData)
    {
        // Base Init runs first, so the gravity and sprite choices below override anything it set.
        base.Init(projectileData, parent, shootVector, attackData);

        // A reused arrow may still hold effects from its previous flight, for example after
        // HitGround, which does not release them; null entries are skipped.
        for (int i = 0; i < particles.Count; i++)
        {
            if (particles[i] != null)
            {
                ResourceManager.Instance.ReturnObjectToPool(particles[i]);
            }
        }

        particles.Clear();


        GameObject partical = null;
        this.attackData = attackData;
        // Re-enabled on every launch because magician and ninja shots hide the sprite and the
        // object is reused.
        transform.Find("sprite").gameObject.SetActive(true);
        switch (attackData.skillAttackType)
        {
            case SkillAttackType.StormAttack:
                {
                    AudioManager.Instance.PlayTone(ToneType.WindArrow);
                    partical = ParticleManager.Instance.PlayEffect(ParticleType.Wind, transform.position, transform, 1);
                    // Storm arrows get zero gravity and fly straight.
                    Rigidbody2D.gravityScale = 0;

                    break;
                }
            case SkillAttackType.MonsterMagician:
                {
                    Rigidbody2D.gravityScale = wizardMlowScale;
                    partical = ParticleManager.Instance.PlayEffect(ParticleType.Huoqiushu, transform.position, transform, 1);
                    // Fireball shots show only the effect and hide the arrow sprite.
                    transform.Find("sprite").gameObject.SetActive(false);
                    AudioManager.Instance.PlayTone(ToneType.FireBall);
                    break;
                }
            case SkillAttackType.MonsterNinja:
                {

                    partical = ParticleManager.Instance.PlayEffect(ParticleType.Feibiao, transform.position, transform, 1);
                    Rigidbody2D.gravityScale = 0;
                    transform.Find("sprite").gameObject.SetActive(false);
                    break;
                }
            case SkillAttackType.FireArrowAttack:
                {
                    AudioManager.Instance.PlayTone(ToneType.FireArrow);
                    partical = ParticleManager.Instance.PlayEffect(ParticleType.Fire_arrow, transform.position, transform, 1);
                    Rigidbody2D.gravityScale = 1;
                    break;
                }
            case SkillAttackType.IceArrowAttack:
                {
                    AudioManager.Instance.PlayTone(ToneType.IceArrow);
                    partical = ParticleManager.Instance.PlayEffect(ParticleType.Ice_arrow, transform.position, transform, 1);
                    Rigidbody2D.gravityScale = 1;
                    break;
                }
            // Giant shots get no sound and no effect, only normal gravity.
            case SkillAttackType.MonsterGiant:
                {
                    Rigidbody2D.gravityScale = 1;
                    break;
                }
            case SkillAttackType.NormalAttack:
                {
                    AudioManager.Instance.PlayTone(ToneType.NormalAttack);
                    Rigidbody2D.gravityScale = 1f;
                    break;
                }
            default:
                {
                    Rigidbody2D.gravityScale = 1;
                    break;
                }
        }

        // Stays null for MonsterGiant, NormalAttack and the default case, which start no effect.
        if (partical != null)
        {
            // Resets the effect's local pose so it sits at its parent's origin with no extra
            // rotation.
            partical.transform.localPosition = Vector3.zero;
            partical.transform.localRotation = Quaternion.identity;

            particles.Add(partical);


            // A trail child that may have been turned off on an earlier use is switched back on;
            // effects without that path are left as they are.
            Transform tuowei = partical.transform.Find("Jiantou/tuowei");
            if (tuowei != null)
            {
                tuowei.gameObject.SetActive(true);

            }

        }

        spriteRenderer.sortingOrder = 0;

    }

    /// <summary>
    /// Leaves the arrow lying in the ground: swaps in the owner's broken weapon texture, stops
    /// further triggers and freezes the body. Attached particles are not released here; the next
    /// Init returns them.
    /// </summary>
    public override void HitGround()
    {
        base.HitGround();
        speed = rgdbody2D.velocity;
        spriteRenderer.sprite = character.WeaponData.textureBroken;
        collider2D.enabled = false;
        rgdbody2D.bodyType = RigidbodyType2D.Static;
    }
    /// <summary>
    /// Sticks the arrow into what it hit. SetParent with worldPositionStays true keeps the current
    /// world position, so the arrow then moves with the target, and the static body stops physics
    /// from pulling it away.
    /// </summary>
    public override void HitOpponent(Transform parent)
    {
        base.HitOpponent(parent);
        speed = rgdbody2D.velocity;
        transform.SetParent(parent, true);
        collider2D.enabled = false;
        rgdbody2D.bodyType = RigidbodyType2D.Static;

        if (particles != null)
        {
            for (int i = 0; i < particles.Count; i++)
            {
                ResourceManager.Instance.ReturnObjectToPool(particles[i]);
            }
            particles.Clear();
        }
    }

    /// <summary>
    /// Chooses the arrow's own layer and the layers it can hit from its owner's side. Each term
    /// sets one bit at that layer's index; e.g. a layer at index 9 adds 1 &lt;&lt; 9 = 512, and
    /// OR-ing the terms builds the mask.
    /// </summary>
    protected override void SetLayerMask()
    {
        if (character.CharacterType == CharacterType.Opponent)
        {
            gameObject.layer = LayerMask.NameToLayer("OpponentWeapon");
            layerMask = 1 << LayerMask.NameToLayer("Defence") | 1 << LayerMask.NameToLayer("Player") | 1 << LayerMask.NameToLayer("Head");
        }
        else
        {
            gameObject.layer = LayerMask.NameToLayer("Weapon");
            layerMask = 1 << LayerMask.NameToLayer("Defence") | 1 << LayerMask.NameToLayer("Opponent") | 1 << LayerMask.NameToLayer("Head");
        }

    }

    /// <summary>
    /// Deflects the arrow off a helmet or shield. It becomes a dynamic body with no velocity on the
    /// Broken layer, then gets a random sideways push against its travel direction: moving right,
    /// speed.normalized.x is positive, so the force's x is negative and it falls back to the left.
    /// </summary>
    protected void HitDefenceHelmet(GameObject target)
    {
        speed = Rigidbody2D.velocity;
        Rigidbody2D.bodyType = RigidbodyType2D.Dynamic;
        Rigidbody2D.velocity = Vector3.zero;
        gameObject.layer = LayerMask.NameToLayer("Broken");
        Rigidbody2D.AddForce(new Vector3(-UnityEngine.Random.Range(100, 20) * speed.normalized.x, 0, 0));

        if (particles != null)
        {
            for (int i = 0; i < particles.Count; i++)
            {
                ResourceManager.Instance.ReturnObjectToPool(particles[i]);
            }
            particles.Clear();
        }


    }

    /// <summary>
    /// Removes the arrow at once by handing it back to the pool.
    /// </summary>
    protected void HitDefenseCover(GameObject target)
    {
        ResourceManager.Instance.ReturnObjectToPool(gameObject);
    }

    protected void OnTriggerEnter2D(Collider2D collider)
    {
        // Colliders without a CharacterHurtBox are ignored.
        CharacterHurtBox hitBox = collider.GetComponent<CharacterHurtBox>();
        if (hitBox == null)
        {
            return;
        }


        // A helmeted head is skipped before the character is marked, so its Helmet box can still
        // take the hit.
        if (hitBox.part == CharacterPart.Head && hitBox.Character.IsHaveHelmet)
        {
            return;
        }

        // Keyed by the character rather than by the box, so a second hurt box of the same
        // character, such as the body after the head, returns here and cannot be damaged twice by
        // one arrow.
        int targetHashId = hitBox.Character.GetInstanceID();
        if (targetHashSet.Contains(targetHashId))
        {
            return;
        }
        targetHashSet.Add(targetHashId);


        // Pass-through types other than NotPass and DamagePass do nothing further here.
        switch (projectileData.passThroughType)
        {
            case ZendaRa.StrategyGameKit.PassThroughType.NotPass:
                {

                    // The coroutine runs on the framework object rather than on the arrow, so it
                    // keeps running even if the arrow is sent back to the pool below.
                    ZendaRaFramework.Instance.StartCoroutine(LauchDamageBox(damageBoxArray, hitBox.Character));

                    // Fireball effects are released on any NotPass hit, before the part-specific
                    // handling.
                    if (attackData.skillAttackType == SkillAttackType.MonsterMagician)
                    {
                        for (int i = 0; i < particles.Count; i++)
                        {
                            if (particles[i] != null)
                            {
                                ResourceManager.Instance.ReturnObjectToPool(particles[i]);
                            }
                        }
                        particles.Clear();

                        Debug.Log("bing,,,,");
                    }



                    // Damage has already been started above; this switch only decides what happens
                    // to the arrow itself.
                    switch (hitBox.part)
                    {
                        case CharacterPart.Helmet:
                        case CharacterPart.Shield:
                            {
                                // Basic and monster-skill attacks bounce off helmets and shields,
                                // and any other category sticks as if it had hit the body.
                                if (skillAttackData.attackCategory == AttackCategory.BasicAttack || skillAttackData.attackCategory == AttackCategory.MonsterSkill)
                                {
                                    HitDefenceHelmet(collider.gameObject);
                                }
                                else
                                {
                                    HitOpponent(collider.transform);

                                }

                                break;
                            }
                        case CharacterPart.Defense:
                            {
                                HitDefenseCover(gameObject);
                                break;
                            }
                        default:
                            {
                                HitOpponent(collider.transform);
                                break;
                            }
                    }

                    break;
                }

            case ZendaRa.StrategyGameKit.PassThroughType.DamagePass:
                {

                    // Passing projectiles start damage boxes with no target and keep flying; no
                    // stick, bounce or freeze happens here.
                    ZendaRaFramework.Instance.StartCoroutine(LauchDamageBox(damageBoxArray));
                    break;
                }
        }
    }

    /// <summary>
    /// Spawns each damage box listed for this projectile in array order. The waits happen one after
    /// another, so delays of 0.2 and 0.3 spawn boxes at 0.2 s and 0.5 s. An id missing from
    /// explosionBoxDataDictionary throws and ends the coroutine.
    /// </summary>
    protected override IEnumerator LauchDamageBox(string[] damageBoxArray, Character target = null)
    {
        for (int i = 0; i < damageBoxArray.Length; i++)
        {
            string damageBoxId = damageBoxArray[i];
            ZendaRa.StrategyGameKit.DamageBoxData damageBoxData = GameData.Instance.explosionBoxDataDictionary[damageBoxId];

            if (damageBoxData.delayTime > 0)
            {
                yield return new WaitForSeconds(damageBoxData.delayTime);
            }

            // Read after the wait, so a delayed box appears where the arrow is at that moment.
            Vector3 basePosition = transform.position;

            // A positive x scale gives 1; zero or negative gives -1.
            int direction = transform.localScale.x > 0 ? 1 : -1;

            Collider2D collider = transform.GetComponent<Collider2D>();


            // Turns the collider's local offset into world space with the arrow's rotation but not
            // its scale; e.g. offset (0.5, 0) on an arrow rotated 90° puts the box 0.5 units above
            // the arrow.
            Vector3 colliderPosition = basePosition + transform.right * collider.offset.x + transform.up * collider.offset.y;
            DamageBox.CreateDamageBox(damageBoxData, character, colliderPosition, direction, new Vector3(rgdbody2D.velocity.x, rgdbody2D.velocity.y, 0), projectileData, target, skillAttackData);
        }

    }

}
