/*
 * Holds every configuration list for the game, plus a DataUnion of per-run state, and exposes
 * itself through the static Instance. Init must run before any lookup. It publishes Instance and
 * initialises the profile data. It then turns each list into a dictionary keyed by its entry's id
 * field, and finally initialises the weapon, tower, helmet and scarf entries. The dictionaries are
 * filled only by Init, so they stay null until it has run.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using ZendaRa.StrategyGameKit;

public class GameData : ZendaRa.XJScriptableObject
{
    /// <summary>
    /// Set by Init to the object that was initialised, so a second Init call on another object
    /// replaces it.
    /// </summary>
    public static GameData Instance;

    [HideInInspector]
    public GameMode gameMode;

    public ProfileData profileData;
    public PlayerAnimationConfig playerAnimationConfig;

    public DataUnion dataUnion;

    /// <summary>
    /// Weapon data
    /// </summary>
    public List<WeaponData> weaponDataList;
    /// <summary>
    /// Filled by Init from weaponDataList keyed on weaponId; each dictionary below follows the same
    /// pattern with its own key field.
    /// </summary>
    public Dictionary<string, WeaponData> weaponDataDictionary;

    public List<NPCData> npcDataList;
    public Dictionary<string, NPCData> npcDataDictionary;

    public GloabalConstantData gloabalConstantData;

    /// <summary>
    /// Stage data
    /// </summary>
    public List<StageData> stageDataList;
    public Dictionary<string, StageData> stageDataDictionary;

    public List<ProjectileData> projectileDataList;
    public Dictionary<string, ProjectileData> projectileDataDictionary;

    public List<ModelActionData> modelActionDataList;
    public Dictionary<string, ModelActionData> modelActionDataDictionary;

    public List<CoinData> coinDataList;
    public Dictionary<string, CoinData> coinDataDictionary;

    public List<BuffData> buffDataList;
    public Dictionary<string, BuffData> buffDataDictionary;

    public List<AttackData> attackDataList;
    public Dictionary<string, AttackData> attackDataDictionary;

    public List<DamageBoxData> explosionBoxDataList;
    public Dictionary<string, DamageBoxData> explosionBoxDataDictionary;

    public List<TowerData> towerDataList;
    public Dictionary<string, TowerData> towerDataDictionary;

    public List<HelmetData> helmetDataList;
    public Dictionary<string, HelmetData> helmetDataDictionary;

    public List<ScarfData> scarfDataList;
    public Dictionary<string, ScarfData> scarfDataDictionary;


    public override void Init()
    {
        base.Init();

        // Instance is assigned before the profile and entries are initialised, so it is already
        // set while those calls run.
        Instance = this;

        profileData.Init();
        // ToDictionary throws on a null list, a null key or two entries sharing an id, so one
        // duplicated id stops Init here and leaves the later dictionaries unbuilt.
        weaponDataDictionary = weaponDataList.ToDictionary(dd => dd.weaponId, dd => dd);
        npcDataDictionary = npcDataList.ToDictionary(dd => dd.npcId, dd => dd);
        stageDataDictionary = stageDataList.ToDictionary(dd => dd.id, dd => dd);
        projectileDataDictionary = projectileDataList.ToDictionary(dd => dd.id, dd => dd);
        modelActionDataDictionary = modelActionDataList.ToDictionary(dd => dd.actionId, dd => dd);
        coinDataDictionary = coinDataList.ToDictionary(dd => dd.id, dd => dd);
        buffDataDictionary = buffDataList.ToDictionary(dd => dd.id, dd => dd);
        attackDataDictionary = attackDataList.ToDictionary(dd => dd.id, dd => dd);
        explosionBoxDataDictionary = explosionBoxDataList.ToDictionary(dd => dd.id, dd => dd);
        towerDataDictionary = towerDataList.ToDictionary(dd => dd.id, dd => dd);
        helmetDataDictionary = helmetDataList.ToDictionary(dd => dd.id, dd => dd);
        scarfDataDictionary = scarfDataList.ToDictionary(dd => dd.id, dd => dd);

        // Entry Init runs only after every dictionary exists; just these four lists get per-entry
        // initialisation, for example HelmetData.Init registers each helmet under its type name
        // and id.
        for (int i = 0; i < weaponDataList.Count; i++)
        {
            weaponDataList[i].Init();
        }

        for (int i = 0; i < towerDataList.Count; i++)
        {
            towerDataList[i].Init();
        }

        for (int i = 0; i < helmetDataList.Count; i++)
        {
            helmetDataList[i].Init();
        }

        for (int i = 0; i < scarfDataList.Count; i++)
        {
            scarfDataList[i].Init();
        }

    }

    /// <summary>
    /// Mutable state of the current run, kept apart from the fixed configuration lists above.
    /// </summary>
    [System.Serializable]
    public class DataUnion
    {
        /// <summary>
        /// The current arcade has been completed
        /// </summary>
        [HideInInspector]
        public int currArcadeProcess;
        public int totalArcadeNum;

        /// <summary>
        /// Current character instance
        /// </summary>
        [HideInInspector]
        public Character mainCharacter;

        /// <summary>
        /// Current stage to be challenged
        /// </summary>
        public int currEnterStage;

        /// <summary>
        /// Currently can receive coin reward
        /// </summary>
        [HideInInspector]
        public int currCoinReward;

        /// <summary>
        /// The current kill monster in rush mode
        /// </summary>
        public int currRushKillNum;

        /// <summary>
        /// The player currently selects the weapon index
        /// </summary>
        public int enableWeaponIndex;

        /// <summary>
        /// Did you win in current stage
        /// </summary>
        public bool isWin;

        public SkillAttackType currSkillAttackType;
        public int currSurplusWaveNum;
        public SkillAttackType currReleaseSkillType;


        public List<AttackData> skillAttackList;
    }
}
