/*
 * Declares enumerations only, with no logic: skeleton animation names, character states, types and
 * body parts, facing direction, raycast sides as bit flags, and kinds of attack, skill,
 * projectile, damage box and buff. NPCType comes before the namespace, so it lives in the global
 * namespace.
 */
using System;

public enum NPCType
{
    Sword
}

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// Member names are the skeleton animation names; every value is distinct.
    /// </summary>
    public enum AnimationState
    {
        /// <summary>
        /// Later members count up by one from NONE, so inserting a member anywhere shifts the
        /// number of every member after it.
        /// </summary>
        NONE = 0,
        IDLE,
        JUMP,
        BLASTUP,
        idle0,
        idle1,
        idle0_bow,
        die,
        tower_rise,
        opponent_walk,
        opponent_run,
        opponent_run2,
        attacking_1,
        attacking_2,
        attacking_3,
        attacking_bow0,
        attacking_projectile0,
        attacking_finish_bow0,
        attack_prepare_bow0
    }

    public enum CharacterState
    {
        Default = 0,
        Ground,
        Air,
        PrepareAttack,
        Damage,
        BeatUp,
        Dead
    }

    public enum CharacterType
    {
        Player,
        Tower,
        Opponent
    }

    public enum CharacterPart
    {
        Body = 0,
        Head,
        Helmet,
        Shield,
        Defense
    }

    public enum Direction
    {
        None = 0,
        Left,
        Right
    }

    public enum ButtonState
    {
        Idle
    }

    /// <summary>
    /// Each side is its own bit, so sides combine with |: FOOT | SIDE_RIGHT is 5, and (v &amp;
    /// FOOT) != 0 tests one side; NONE, being 0, means no side at all.
    /// </summary>
    [Flags]
    public enum MyRaycastType
    {
        NONE = 0,
        FOOT = 1,
        SIDE_LEFT = 2,
        SIDE_RIGHT = 4
    }

    public enum DamageType
    {
        Normal
    }

    /// <summary>
    /// Weapon slot = value, attack id = 1001 + value; tower skills sit at 13..15.
    /// </summary>
    public enum SkillAttackType
    {
        /// <summary>
        /// The numbers skip 5, 6, 9, 10 and 12, so casting those ints gives a value with no name;
        /// by the rule above, FireArrowAttack is weapon slot 2 with attack id 1003.
        /// </summary>
        NormalAttack = 0,
        StormAttack = 1,
        FireArrowAttack = 2,
        IceArrowAttack = 3,
        NormalDamage = 4,
        MonsterMagician = 7,
        MonsterNinja = 8,
        MonsterGiant = 11,
        Health = 13,
        Defense = 14,
        AllKill = 15
    }

    public enum AttackCategory
    {
        BasicAttack,
        MonsterSkill,
        Damage,
        AttackSkill,
        ReleaseSkill
    }

    public enum AttackType
    {
        SkillAttack,
        ContinuousAttack,
        PassiveAttack
    }

    public enum PropType
    {
        None,
        DamageBox,
        Projectile
    }

    public enum TargetType
    {
        Opponent,
        NearestOpponent,
        Myself,
        Teammate,
        All
    }

    public enum BoxType
    {
        Square,
        Circle
    }

    public enum PassThroughType
    {
        NotPass,
        DamagePass
    }

    public enum ProjectileType
    {
        Arrow
    }

    public enum ProjectileRotateType
    {
        None
    }

    public enum BuffType
    {
        None,
        Cure,
        ReduceDamage,
        Decelerate,
        DontAttack
    }

    public enum BuffEffectType
    {
        None,
        AddHealth,
        Fire,
        Ice
    }
}
