#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
public static class ProFileDataProtobufReflection {
  #region Descriptor
  /// <summary>
  /// Filled once by the static constructor when this class is first touched.
  /// </summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  static ProFileDataProtobufReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
            "ChlQcm9GaWxlRGF0YVByb3RvYnVmLnByb3RvIsIEChNQcm9GaWxlRGF0YVBy",
            "b3RvYnVmEgoKAmlkGAEgASgJEgwKBGNvaW4YAiABKAUSEAoIdmlkZW9OdW0Y",
            "AyABKAUSFAoMY3VycldlYXBvbklkGAQgASgJEhMKC2N1cnJUb3dlcklkGAUg",
            "ASgJEhQKDGN1cnJIZWxtZXRJZBgGIAEoCRITCgtjdXJyU2NhcmZJZBgHIAEo",
            "CRIUCgxpc1VubG9ja1J1c2gYCCABKAgSGAoQY3VyclN0YWdlUHJvY2VzcxgJ",
            "IAEoBRIVCg1ydXNoS2lsbENvdW50GAogASgFEg0KBWlzVmlwGAsgASgIEg8K",
            "B2hpdFJhdGUYDCABKAISEwoLaGl0SGVhZFJhdGUYDSABKAISFgoOa2lsbE1v",
            "bnN0ZXJOdW0YDiABKAUSDwoHZGVhZE51bRgPIAEoBRIQCghnYW1lVGltZRgQ",
            "IAEoBRIPCgdtYXhDb2luGBEgASgFEhYKDmlzVXNlR3VpZGVMaW5lGBIgASgI",
            "EhUKDXN0b3JtU2tpbGxOdW0YEyABKAUSFAoMZmlyZVNraWxsTnVtGBQgASgF",
            "EhMKC2ljZVNraWxsTnVtGBUgASgFEhUKDXVubG9ja1NraWxsSWQYFiADKAkS",
            "FAoMdXNpbmdTa2lsbElkGBcgAygJEhkKEXVzaW5nQXJyb3dTa2lsbElkGBgg",
            "AygJEhQKDHRvdGFsU2hvdE51bRgZIAEoBRIUCgxoaXRUYXJnZXROdW0YGiAB",
            "KAUSEwoLaGVhZFNob3ROdW0YGyABKAViBnByb3RvMw=="));
    // The 27 names map in order to field numbers 1 to 27 and must match the property names on
    // ProFileDataProtobuf.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::ProFileDataProtobuf), global::ProFileDataProtobuf.Parser, new[]{ "Id", "Coin", "VideoNum", "CurrWeaponId", "CurrTowerId", "CurrHelmetId", "CurrScarfId", "IsUnlockRush", "CurrStageProcess", "RushKillCount", "IsVip", "HitRate", "HitHeadRate", "KillMonsterNum", "DeadNum", "GameTime", "MaxCoin", "IsUseGuideLine", "StormSkillNum", "FireSkillNum", "IceSkillNum", "UnlockSkillId", "UsingSkillId", "UsingArrowSkillId", "TotalShotNum", "HitTargetNum", "HeadShotNum" }, null, null, null)
        }));
  }
  #endregion

}
#region Messages
/// <summary>
/// 玩家数据模型
/// </summary>
public sealed partial class ProFileDataProtobuf : pb::IMessage<ProFileDataProtobuf> {
  /// <summary>
  /// 同设备id 一致
  /// </summary>
  public const int IdFieldNumber = 1;
  /// <summary>
  /// Set to "" here and guarded against null by the setter, so it is never null.
  /// </summary>
  private string id_ = "";
  /// <summary>
  /// 同设备id 一致
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Id {
    get { return id_; }
    set {
      id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>
  /// 金币
  /// </summary>
  public const int CoinFieldNumber = 2;
  /// <summary>
  /// Plain int with no range check; code that subtracts costs must keep it from going negative
  /// itself.
  /// </summary>
  private int coin_;
  /// <summary>
  /// 金币
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Coin {
    get { return coin_; }
    set {
      coin_ = value;
    }
  }

  /// <summary>
  /// 广告点
  /// </summary>
  public const int VideoNumFieldNumber = 3;
  private int videoNum_;
  /// <summary>
  /// 广告点
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int VideoNum {
    get { return videoNum_; }
    set {
      videoNum_ = value;
    }
  }

  /// <summary>
  /// 当前武器ID
  /// </summary>
  public const int CurrWeaponIdFieldNumber = 4;
  private string currWeaponId_ = "";
  /// <summary>
  /// 当前武器ID
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string CurrWeaponId {
    get { return currWeaponId_; }
    set {
      currWeaponId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>
  /// 当前塔ID
  /// </summary>
  public const int CurrTowerIdFieldNumber = 5;
  private string currTowerId_ = "";
  /// <summary>
  /// 当前塔ID
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string CurrTowerId {
    get { return currTowerId_; }
    set {
      currTowerId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>
  /// 当前头盔ID
  /// </summary>
  public const int CurrHelmetIdFieldNumber = 6;
  private string currHelmetId_ = "";
  /// <summary>
  /// 当前头盔ID
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string CurrHelmetId {
    get { return currHelmetId_; }
    set {
      currHelmetId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>
  /// 当前披风ID
  /// </summary>
  public const int CurrScarfIdFieldNumber = 7;
  private string currScarfId_ = "";
  /// <summary>
  /// 当前披风ID
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string CurrScarfId {
    get { return currScarfId_; }
    set {
      currScarfId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>
  /// 冲锋模式解锁
  /// </summary>
  public const int IsUnlockRushFieldNumber = 8;
  private bool isUnlockRush_;
  /// <summary>
  /// 冲锋模式解锁
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsUnlockRush {
    get { return isUnlockRush_; }
    set {
      isUnlockRush_ = value;
    }
  }

  /// <summary>
  /// 当前关卡进度
  /// </summary>
  public const int CurrStageProcessFieldNumber = 9;
  /// <summary>
  /// Stored as a varint; being 0, it is omitted when the profile is serialized.
  /// </summary>
  private int currStageProcess_;
  /// <summary>
  /// 当前关卡进度
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CurrStageProcess {
    get { return currStageProcess_; }
    set {
      currStageProcess_ = value;
    }
  }

  /// <summary>
  /// 冲锋模式击杀数
  /// </summary>
  public const int RushKillCountFieldNumber = 10;
  private int rushKillCount_;
  /// <summary>
  /// 冲锋模式击杀数
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int RushKillCount {
    get { return rushKillCount_; }
    set {
      rushKillCount_ = value;
    }
  }

  /// <summary>
  /// VIP
  /// </summary>
  public const int IsVipFieldNumber = 11;
  private bool isVip_;
  /// <summary>
  /// VIP
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsVip {
    get { return isVip_; }
    set {
      isVip_ = value;
    }
  }

  /// <summary>
  /// 命中率
  /// </summary>
  public const int HitRateFieldNumber = 12;
  /// <summary>
  /// Float is stored as fixed 32 bits. It is held separately from TotalShotNum and HitTargetNum, so
  /// nothing here keeps it in step with those counts.
  /// </summary>
  private float hitRate_;
  /// <summary>
  /// 命中率
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public float HitRate {
    get { return hitRate_; }
    set {
      hitRate_ = value;
    }
  }

  /// <summary>
  /// 命中头部率
  /// </summary>
  public const int HitHeadRateFieldNumber = 13;
  /// <summary>
  /// A separate float like HitRate; it is not derived here from HeadShotNum.
  /// </summary>
  private float hitHeadRate_;
  /// <summary>
  /// 命中头部率
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public float HitHeadRate {
    get { return hitHeadRate_; }
    set {
      hitHeadRate_ = value;
    }
  }

  /// <summary>
  /// 击杀怪物数量
  /// </summary>
  public const int KillMonsterNumFieldNumber = 14;
  private int killMonsterNum_;
  /// <summary>
  /// 击杀怪物数量
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int KillMonsterNum {
    get { return killMonsterNum_; }
    set {
      killMonsterNum_ = value;
    }
  }

  /// <summary>
  /// 死亡数
  /// </summary>
  public const int DeadNumFieldNumber = 15;
  private int deadNum_;
  /// <summary>
  /// 死亡数
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int DeadNum {
    get { return deadNum_; }
    set {
      deadNum_ = value;
    }
  }

  /// <summary>
  /// 游戏时间
  /// </summary>
  public const int GameTimeFieldNumber = 16;
  private int gameTime_;
  /// <summary>
  /// 游戏时间
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int GameTime {
    get { return gameTime_; }
    set {
      gameTime_ = value;
    }
  }

  /// <summary>
  /// 最大金币数
  /// </summary>
  public const int MaxCoinFieldNumber = 17;
  private int maxCoin_;
  /// <summary>
  /// 最大金币数
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int MaxCoin {
    get { return maxCoin_; }
    set {
      maxCoin_ = value;
    }
  }

  /// <summary>
  /// 使用引导线
  /// </summary>
  public const int IsUseGuideLineFieldNumber = 18;
  private bool isUseGuideLine_;
  /// <summary>
  /// 使用引导线
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsUseGuideLine {
    get { return isUseGuideLine_; }
    set {
      isUseGuideLine_ = value;
    }
  }

  /// <summary>
  /// 使用暴风雨
  /// </summary>
  public const int StormSkillNumFieldNumber = 19;
  private int stormSkillNum_;
  /// <summary>
  /// 使用暴风雨
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int StormSkillNum {
    get { return stormSkillNum_; }
    set {
      stormSkillNum_ = value;
    }
  }

  /// <summary>
  /// 使用火爆术
  /// </summary>
  public const int FireSkillNumFieldNumber = 20;
  private int fireSkillNum_;
  /// <summary>
  /// 使用火爆术
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int FireSkillNum {
    get { return fireSkillNum_; }
    set {
      fireSkillNum_ = value;
    }
  }

  /// <summary>
  /// 使用冰冻
  /// </summary>
  public const int IceSkillNumFieldNumber = 21;
  private int iceSkillNum_;
  /// <summary>
  /// 使用冰冻
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int IceSkillNum {
    get { return iceSkillNum_; }
    set {
      iceSkillNum_ = value;
    }
  }

  /// <summary>
  /// 解锁的技能ID
  /// </summary>
  public const int UnlockSkillIdFieldNumber = 22;
  /// <summary>
  /// Tag 178 is 22*8+2, a length-delimited string. Field numbers 16 and up need a two-byte varint
  /// tag, so every element costs two tag bytes.
  /// </summary>
  private static readonly pb::FieldCodec<string> _repeated_unlockSkillId_codec
      = pb::FieldCodec.ForString(178);
  /// <summary>
  /// The list is readonly and has no setter; change it through Add, Clear and the like, never by
  /// replacement. Duplicates are allowed, and a null element is rejected by RepeatedField.
  /// </summary>
  private readonly pbc::RepeatedField<string> unlockSkillId_ = new pbc::RepeatedField<string>();
  /// <summary>
  /// 解锁的技能ID
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<string> UnlockSkillId {
    get { return unlockSkillId_; }
  }

  /// <summary>
  /// 使用的技能ID
  /// </summary>
  public const int UsingSkillIdFieldNumber = 23;
  /// <summary>
  /// Tag 186 is 23*8+2.
  /// </summary>
  private static readonly pb::FieldCodec<string> _repeated_usingSkillId_codec
      = pb::FieldCodec.ForString(186);
  private readonly pbc::RepeatedField<string> usingSkillId_ = new pbc::RepeatedField<string>();
  /// <summary>
  /// 使用的技能ID
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<string> UsingSkillId {
    get { return usingSkillId_; }
  }

  /// <summary>
  /// 当前武器可用技能
  /// </summary>
  public const int UsingArrowSkillIdFieldNumber = 24;
  /// <summary>
  /// Tag 194 is 24*8+2.
  /// </summary>
  private static readonly pb::FieldCodec<string> _repeated_usingArrowSkillId_codec
      = pb::FieldCodec.ForString(194);
  private readonly pbc::RepeatedField<string> usingArrowSkillId_ = new pbc::RepeatedField<string>();
  /// <summary>
  /// 当前武器可用技能
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<string> UsingArrowSkillId {
    get { return usingArrowSkillId_; }
  }

  /// <summary>
  /// 射出总数量
  /// </summary>
  public const int TotalShotNumFieldNumber = 25;
  /// <summary>
  /// Written as a varint. Fields 25 to 27 need two-byte tags because they are numbered 16 or above.
  /// </summary>
  private int totalShotNum_;
  /// <summary>
  /// 射出总数量
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int TotalShotNum {
    get { return totalShotNum_; }
    set {
      totalShotNum_ = value;
    }
  }

  /// <summary>
  /// 命中目标总数量
  /// </summary>
  public const int HitTargetNumFieldNumber = 26;
  private int hitTargetNum_;
  /// <summary>
  /// 命中目标总数量
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int HitTargetNum {
    get { return hitTargetNum_; }
    set {
      hitTargetNum_ = value;
    }
  }

  /// <summary>
  /// 爆头数量
  /// </summary>
  public const int HeadShotNumFieldNumber = 27;
  private int headShotNum_;
  /// <summary>
  /// 爆头数量
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int HeadShotNum {
    get { return headShotNum_; }
    set {
      headShotNum_ = value;
    }
  }

}

#endregion


#endregion Designer generated code
