/*
 * Declares the enums shared across the game. Several names double as asset keys: AudioManager
 * loads tones and music by member name, ParticleManager loads effects under Prefab/Effect/ by
 * ParticleType name, and SMSceneManager indexes its scene table by SceneType.
 */
namespace ZendaRa
{
    public enum LoadEvenetType { SUCCESS, NETWORK_TIMEOUT }

    /// <summary>
    /// Each member's ordinal indexes SMSceneManager's sceneNames array, so a new member needs an
    /// entry there at the same position.
    /// </summary>
    public enum SceneType { FIGHTSCENE }

    public enum MusicType { GameMenu, GameScene }

    public enum ToneType
    {
        /// <summary>
        /// None is skipped by PlayTone and needs no clip.
        /// </summary>
        None, ButtonClick, Win, Fail, WindArrow, FireBall, FireArrow, IceArrow, NormalAttack, Blood1, Blood2,
        HitHelmet, AddHealth, Shield, AllKill, SwordDeath, ShieldDeath, BowDeath, MagicDeath, NinjaDeath,
        CombatDeath, HulkDeath
    }

    public enum ParticleType
    {
        /// <summary>
        /// None is skipped by PlayEffect and needs no prefab.
        /// </summary>
        None, Wind, Huoqiushu, Feibiao, Fire_arrow, Ice_arrow, Blood, Blood_4, Spark, BZ, Explosion, Heal, Shield
    }

    public enum XJEventType
    {
        IAP_EVENT, EnterGame, GameStart, GameEnd, FightStart, FightEnd, NewWave, MonsterKilled, CharacterDead,
        ReleaseSkill, WatchAdsEnd
    }

    public enum IapProductType { Coin, Vip, Skill, Scarf }

    public enum ZendaRaObjectType { Scarf, Skill }

    public enum CoinCostType { Weapon, Tower, Hel, Arrow }

    public enum GameCashType { Coin, VideoCoin }

    public enum RewardVideoChanel { UNITY }

    public enum AdsPosition { GameMiddle }

    public enum SkillType { character, tower }

    public enum StageType { Normal, Boss }

    public enum FinishRewardType { Coin, FireTimes, IceTimes, StormTimes }

    public enum WeaponType { Bow }
}
