/*
 * Holds one player's profile (coins, equipped item ids, stage and rush progress, combat statistics
 * and skill lists) and saves it to a protobuf file through the ZendaRaObject overrides. Init hands
 * Initialize a key built from the type name and id. ReadFromProtobuf fills the fields from the
 * file, and WriteToProtobuf rebuilds the whole message and overwrites the file. Most property
 * setters store the value and then call WriteToProtobuf at once, so each change costs a full
 * rewrite. HitRate, HitHeadRate and IsUseGuideLine live in PlayerPrefs instead, and Coin and IsVip
 * also notify listeners through refresh events.
 */
using System.Collections.Generic;
using System.IO;
using Google.Protobuf;
using UnityEngine;
using ZendaRa;
using System;
using Firebase.Analytics;

[Serializable]
public class ProfileData : ZendaRaObject
{
    public string id;
    [SerializeField]//金币数量
    private int coin;
    [SerializeField] //观看视频数量
    private int videoNum;
    [SerializeField] //当前在用枪ID      
    private string currWeaponId;
    [SerializeField] //当前防御塔Id
    private string currTowerId;
    [SerializeField]//当前在用戴的帽子ID
    private string currHelmetId;
    [SerializeField]//当前在用戴的围巾ID
    private string currScarfId;
    [SerializeField]//是否解锁极限挑战
    private bool isUnlockRush;
    [SerializeField]//当前挑战关卡进度
    private int currStageProcess;
    [SerializeField]//极限挑战杀死数目
    private int rushKillCount;
    [SerializeField]//玩家是否是VIP
    private bool isVip;
    [SerializeField]//玩家命中率
    private float hitRate;
    [SerializeField]//击中要害率
    private float hitHeadRate;
    [SerializeField]//击杀怪物总数
    private int killMonsterNum;
    [SerializeField]//战死总数
    private int deadNum;
    [SerializeField]//游戏时间
    private int gameTime;
    [SerializeField]//最大金币
    private int maxCoin;
    [SerializeField]//是否使用射击辅助线
    private bool isUseGuideLine;
    [SerializeField] //拥有暴雪技能数
    private int stormSkillNum;
    [SerializeField] //拥有烈焰技能数
    private int fireSkillNum;
    [SerializeField] //拥有冰霜技能数
    private int iceSkillNum;
    [SerializeField] //解锁技能ID列表
    private List<string> unLockSkillIdList;
    [SerializeField] //正在使用技能ID列表
    private List<string> usingSkillIdList;
    [SerializeField] //正在从使用的箭矢ID列表
    private List<string> usingArrowIdList;
    [SerializeField] //总射击次数
    private int totalShotNum;
    [SerializeField] //命中目标次数
    private int hitTargetNum;
    [SerializeField] //爆头次数
    private int headShotNum;

    /// <summary>
    /// Raised by the Coin setter after the new value is stored and before it is saved. Null means
    /// no listener is attached.
    /// </summary>
    public System.Action goldRefreshEvent;
    /// <summary>
    /// Raised by the IsVip setter after the new value is stored and before it is saved. Null means
    /// no listener is attached.
    /// </summary>
    public System.Action vipRefreshEvent;

    public override void Init()
    {
        // For id "7" the key is "ProfileData_7", so id must be assigned before Init runs. With a
        // null id, the key ends in the underscore.
        Initialize(GetType().Name + "_" + id);
    }
    public override void ReadFromProtobuf()
    {
        // File.ReadAllBytes throws if the file does not exist, so this can only succeed once the
        // file has been written.
        byte[] file = File.ReadAllBytes(protobufFilePath);
        ProFileDataProtobuf profileDataProtobuf = ProFileDataProtobuf.Parser.ParseFrom(file);
        // Fields are assigned directly rather than through the properties, so loading neither
        // triggers a write back nor raises the refresh events.
        id = profileDataProtobuf.Id;
        coin = profileDataProtobuf.Coin;
        videoNum = profileDataProtobuf.VideoNum;
        currWeaponId = profileDataProtobuf.CurrWeaponId;
        currTowerId = profileDataProtobuf.CurrTowerId;
        currHelmetId = profileDataProtobuf.CurrHelmetId;
        currScarfId = profileDataProtobuf.CurrScarfId;
        isUnlockRush = profileDataProtobuf.IsUnlockRush;
        currStageProcess = profileDataProtobuf.CurrStageProcess;
        rushKillCount = profileDataProtobuf.RushKillCount;
        killMonsterNum = profileDataProtobuf.KillMonsterNum;
        isVip = profileDataProtobuf.IsVip;
        deadNum = profileDataProtobuf.DeadNum;
        gameTime = profileDataProtobuf.GameTime;
        maxCoin = profileDataProtobuf.MaxCoin;
        // These three fields are loaded here, but the HitRate, HitHeadRate and IsUseGuideLine
        // properties read PlayerPrefs. InsertToDatabase is what reads the hitRate and hitHeadRate
        // fields.
        hitRate = profileDataProtobuf.HitRate;
        hitHeadRate = profileDataProtobuf.HitHeadRate;
        isUseGuideLine = profileDataProtobuf.IsUseGuideLine;
        stormSkillNum = profileDataProtobuf.StormSkillNum;
        fireSkillNum = profileDataProtobuf.FireSkillNum;
        iceSkillNum = profileDataProtobuf.IceSkillNum;
        // Entries are appended to whatever the lists already hold, and the three lists must
        // already be created.
        for (int i = 0; i < profileDataProtobuf.UnlockSkillId.Count; i++)
            unLockSkillIdList.Add(profileDataProtobuf.UnlockSkillId[i]);
        for (int i = 0; i < profileDataProtobuf.UsingSkillId.Count; i++)
            usingSkillIdList.Add(profileDataProtobuf.UsingSkillId[i]);
        for (int i = 0; i < profileDataProtobuf.UsingArrowSkillId.Count; i++)
            usingArrowIdList.Add(profileDataProtobuf.UsingArrowSkillId[i]);
        totalShotNum = profileDataProtobuf.TotalShotNum;
        hitTargetNum = profileDataProtobuf.HitTargetNum;
        headShotNum = profileDataProtobuf.HeadShotNum;
    }
    public override void WriteToProtobuf()
    {
        ProFileDataProtobuf data = new ProFileDataProtobuf();
        data.Id = id;
        // Values are read through the properties, so the hit rate, head hit rate and guide line
        // flag saved here come from PlayerPrefs, not from the fields.
        data.Coin = Coin;
        data.VideoNum = VideoNum;
        data.CurrWeaponId = CurrWeaponId;
        data.CurrHelmetId = CurrHelmetId;
        data.CurrTowerId = CurrTowerId;
        data.CurrScarfId = CurrScarfId;
        data.IsUnlockRush = isUnlockRush;
        data.CurrStageProcess = CurrStageProcess;
        data.RushKillCount = RushKillCount;
        data.KillMonsterNum = KillMonsterNum;
        data.IsVip = IsVip;
        data.DeadNum = DeadNum;
        data.GameTime = GameTime;
        data.MaxCoin = MaxCoin;
        data.HitRate = HitRate;
        data.HitHeadRate = HitHeadRate;
        data.IsUseGuideLine = IsUseGuideLine;
        data.StormSkillNum = StormSkillNum;
        data.FireSkillNum = FireSkillNum;
        data.IceSkillNum = IceSkillNum;
        // Repeated fields start empty on a new message, so each save writes exactly the current
        // list contents.
        for (int i = 0; i < unLockSkillIdList.Count; i++)
            data.UnlockSkillId.Add(unLockSkillIdList[i]);
        for (int i = 0; i < usingSkillIdList.Count; i++)
            data.UsingSkillId.Add(usingSkillIdList[i]);
        for (int i = 0; i < usingArrowIdList.Count; i++)
            data.UsingArrowSkillId.Add(usingArrowIdList[i]);
        data.TotalShotNum = TotalShotNum;
        data.HitTargetNum = HitTargetNum;
        data.HeadShotNum = headShotNum;
        byte[] file;
        // The message is serialized into memory first and then written in one call, which replaces
        // all earlier file content.
        using (var stream = new MemoryStream())
        {
            data.WriteTo(stream);
            file = stream.ToArray();
        }
        File.WriteAllBytes(protobufFilePath, file);
    }
    //当前金币
    public int Coin
    {
        get { return coin; }
        set
        {
            // Listeners run before the save and see the new value. If one throws, the save is
            // skipped.
            coin = value;
            if(goldRefreshEvent != null)
            {
                goldRefreshEvent();
            }
            WriteToProtobuf();
        }
    }
    //观看视频数量
    public int VideoNum
    {
        get { return videoNum; }
        set
        {
            videoNum = value;
            WriteToProtobuf();
        }
    }
    //当前在用枪Id
    public string CurrWeaponId
    {
        get { return currWeaponId; }
        set
        {
            currWeaponId = value;
            WriteToProtobuf();
        }
    }
    //当前防御塔Id
    public string CurrTowerId
    {
        get { return currTowerId; }
        set
        {
            currTowerId = value;
            WriteToProtobuf();
        }
    }
    //当前在用戴的头盔ID
    public string CurrHelmetId
    {
        get { return currHelmetId; }
        set
        {
            currHelmetId = value;
            WriteToProtobuf();
        }
    }
    //当前在用戴的围巾ID
    public string CurrScarfId
    {
        get { return currScarfId; }
        set
        {
            currScarfId = value;
            WriteToProtobuf();
        }
    }
    //是否解锁极限挑战
    public bool IsUnlockRush
    {
        get { return isUnlockRush; }
        set
        {
            isUnlockRush = value;
            WriteToProtobuf();
        }
    }
    //当前挑战关卡进度
    public int CurrStageProcess
    {
        get { return currStageProcess; }
        set
        {
            currStageProcess = value;
            WriteToProtobuf();
        }
    }
    //极限挑战击杀目标数
    public int RushKillCount
    {
        get { return rushKillCount; }
        set
        {
            rushKillCount = value;
            WriteToProtobuf();
        }
    }
    //玩家是否是VIP
    public bool IsVip
    {
        get { return isVip; }
        set
        {
            isVip = value;
            if (vipRefreshEvent != null)
            {
                vipRefreshEvent();
            }
            WriteToProtobuf();
        }
    }
    //击杀怪物个数
    public int KillMonsterNum
    {
        get { return killMonsterNum; }
        set
        {
            killMonsterNum = value;
            WriteToProtobuf();
        }
    }
    //玩家命中率
    public float HitRate
    {
        // A key that was never set reads as 0.
        get { return PlayerPrefs.GetFloat("hit_rate"); }
        set
        {
            // SetFloat updates PlayerPrefs in memory; Unity writes it to disk on PlayerPrefs.Save
            // or when the application quits.
            PlayerPrefs.SetFloat("hit_rate", value);
            if (!PlayerPrefs.HasKey("hit_rate"))
            {
                InsertToDatabase();
            }
        }
    }
    //玩家击中要害率
    public float HitHeadRate
    {
        get { return PlayerPrefs.GetFloat("hit_head_rate"); }
        set
        {
            PlayerPrefs.SetFloat("hit_head_rate", value);
            if (!PlayerPrefs.HasKey("hit_head_rate"))
            {
                InsertToDatabase();
            }
        }
    }
    //战死次数
    public int DeadNum
    {
        get { return deadNum; }
        set
        {
            deadNum = value;
            WriteToProtobuf();
        }
    }
    //游戏时间
    public int GameTime
    {
        get { return gameTime; }
        set
        {
            gameTime = value;
            WriteToProtobuf();
        }
    }
    //最大金币
    public int MaxCoin
    {
        get { return maxCoin; }
        // Only the field is updated and nothing is saved here. The value reaches the file at the
        // next WriteToProtobuf call made by another setter.
        set { maxCoin = value; }
    }
    //是否使用射击辅助线
    public bool IsUseGuideLine
    {
        get
        {
            // Any stored value other than 1, including a missing key (read as 0), gives false.
            if (PlayerPrefs.GetInt("is_use_guide_line") == 1)
            {
                return true;
            }
            return false;
        }
        set
        {
            // PlayerPrefs has no bool type, so true is stored as 1 and false as 0.
            int val = value ? 1 : 0;
            PlayerPrefs.SetInt("is_use_guide_line", val);
            if (!PlayerPrefs.HasKey("is_use_guide_line"))
            {
                InsertToDatabase();
            }
        }
    }
    //拥有暴雪技能数
    public int StormSkillNum
    {
        get { return stormSkillNum; }
        set
        {
            stormSkillNum = value;
            WriteToProtobuf();
        }
    }
    //拥有烈焰技能数
    public int FireSkillNum
    {
        get { return fireSkillNum; }
        set
        {
            fireSkillNum = value;
            WriteToProtobuf();
        }
    }
    //拥有冰霜技能数
    public int IceSkillNum
    {
        get { return iceSkillNum; }
        set
        {
            iceSkillNum = value;
            WriteToProtobuf();
        }
    }
    //解锁技能ID列表
    public List<string> UnLockSkillIdList
    {
        // Changing the returned list in place does not save. Nothing is written until a setter or
        // WriteToProtobuf runs.
        get { return unLockSkillIdList; }
        set
        {
            // Only the reference is replaced, and the old list is left as it was, unlike the two
            // list setters below.
            unLockSkillIdList = value;
            WriteToProtobuf();
        }
    }
    //正在使用技能ID列表
    public List<string> UsingSkillIdList
    {
        get { return usingSkillIdList; }
        set
        {
            // Clears the old list before storing a new one; the same list object passed back is
            // kept as it is and saved.
            if (usingSkillIdList != value)
                usingSkillIdList.Clear();
            // Any other code still holding the old list sees it emptied by the Clear above.
            usingSkillIdList = value;
            WriteToProtobuf();
        }
    }
    //正在从使用的箭矢ID列表
    public List<string> UsingArrowIdList
    {
        get { return usingArrowIdList; }
        set
        {
            // Same rule as UsingSkillIdList: passing the current list back keeps it.
            if (usingArrowIdList != value)
                usingArrowIdList.Clear();
            usingArrowIdList = value;
            WriteToProtobuf();
        }
    }
    //总射击次数
    public int TotalShotNum
    {
        get { return totalShotNum; }
        set
        {
            totalShotNum = value;
            WriteToProtobuf();
        }
    }
    //命中目标次数
    public int HitTargetNum
    {
        get { return hitTargetNum; }
        set
        {
            hitTargetNum = value;
            WriteToProtobuf();
        }
    }
    //爆头次数
    public int HeadShotNum
    {
        get { return headShotNum; }
        set
        {
            headShotNum = value;
            WriteToProtobuf();
        }
    }
    /// <summary>
    /// Copies the two rate fields into PlayerPrefs and resets the guide line flag and three skill
    /// counters there to 0. It is called only from the HitRate, HitHeadRate and IsUseGuideLine
    /// setters. These PlayerPrefs counters are separate from the skill count fields saved in the
    /// protobuf file.
    /// </summary>
    private void InsertToDatabase()
    {
        PlayerPrefs.SetFloat("hitRate", hitRate);
        PlayerPrefs.SetFloat("hitHeadRate", hitHeadRate);
        PlayerPrefs.SetInt("is_use_guide_line", 0);
        PlayerPrefs.SetInt("storm_skill_num", 0);
        PlayerPrefs.SetInt("fire_skill_num", 0);
        PlayerPrefs.SetInt("ice_skill_num", 0);
    }
}
