/*
 * Defines a protobuf message for a player profile and the reflection class that builds its file
 * descriptor. ProFileDataProtobufReflection decodes embedded descriptor bytes once and pairs the
 * single message type with ProFileDataProtobuf and its parser; the message's Descriptor property
 * reads that entry. The message holds 24 singular fields (ints, floats, bools and strings) and
 * three repeated string lists. WriteTo, CalculateSize and both MergeFrom overloads follow
 * field-number order with matching tags. A new field has to be added to each of them, to Equals,
 * GetHashCode and the copy constructor, and to the reflection name array.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
/// <summary>
/// Holds the file descriptor in a static field that only the static constructor assigns.
/// </summary>
public static class ProFileDataProtobufReflection {
  #region Descriptor
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// The CLR runs this static constructor once, before the first member access. Concurrent first
  /// reads of Descriptor therefore all see the same fully built descriptor.
  /// </summary>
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
    // The name array lists properties in field-number order, 1 through 27, and must stay aligned
    // with the descriptor's fields. Reflection-based tools such as ToString's JSON formatting
    // depend on that alignment.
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
/// Player save profile, stored as a proto3 message. A field that holds its default (0, false, 0F or
/// "") is never written, so it reads back as the default. Fields with unknown tags are skipped when
/// reading and are not kept, so writing the message again drops them.
/// </summary>
public sealed partial class ProFileDataProtobuf : pb::IMessage<ProFileDataProtobuf> {
  /// <summary>
  /// Each parse starts from a fresh instance built by this factory, so no values leak between
  /// parsed profiles.
  /// </summary>
  private static readonly pb::MessageParser<ProFileDataProtobuf> _parser = new pb::MessageParser<ProFileDataProtobuf>(() => new ProFileDataProtobuf());

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public ProFileDataProtobuf() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public ProFileDataProtobuf(ProFileDataProtobuf other) : this() {
    id_ = other.id_;
    coin_ = other.coin_;
    videoNum_ = other.videoNum_;
    currWeaponId_ = other.currWeaponId_;
    currTowerId_ = other.currTowerId_;
    currHelmetId_ = other.currHelmetId_;
    currScarfId_ = other.currScarfId_;
    isUnlockRush_ = other.isUnlockRush_;
    currStageProcess_ = other.currStageProcess_;
    rushKillCount_ = other.rushKillCount_;
    isVip_ = other.isVip_;
    hitRate_ = other.hitRate_;
    hitHeadRate_ = other.hitHeadRate_;
    killMonsterNum_ = other.killMonsterNum_;
    deadNum_ = other.deadNum_;
    gameTime_ = other.gameTime_;
    maxCoin_ = other.maxCoin_;
    isUseGuideLine_ = other.isUseGuideLine_;
    stormSkillNum_ = other.stormSkillNum_;
    fireSkillNum_ = other.fireSkillNum_;
    iceSkillNum_ = other.iceSkillNum_;
    // The repeated lists are cloned rather than shared, so adding to the copy's UnlockSkillId
    // leaves the source's list unchanged. Strings and scalars can be copied directly because they
    // are immutable values.
    unlockSkillId_ = other.unlockSkillId_.Clone();
    usingSkillId_ = other.usingSkillId_.Clone();
    usingArrowSkillId_ = other.usingArrowSkillId_.Clone();
    totalShotNum_ = other.totalShotNum_;
    hitTargetNum_ = other.hitTargetNum_;
    headShotNum_ = other.headShotNum_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<ProFileDataProtobuf> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // Index 0 is valid because the reflection class registers only this one message type. The
    // first access also triggers that class's static constructor.
    get { return global::ProFileDataProtobufReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public ProFileDataProtobuf Clone() {
    return new ProFileDataProtobuf(this);
  }

  /// <summary>
  /// 同设备id 一致
  /// </summary>
  public const int IdFieldNumber = 1;
  private string id_ = "";
  /// <summary>
  /// 同设备id 一致
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Id {
    get { return id_; }
    set {
      // CheckNotNull throws ArgumentNullException for null. This keeps every string field
      // non-null, so the Length checks elsewhere in the class are safe to call.
      id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>
  /// 金币
  /// </summary>
  public const int CoinFieldNumber = 2;
  private int coin_;
  /// <summary>
  /// 金币
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Coin {
    get { return coin_; }
    set {
      // Negative ints are legal but cost a 10-byte varint on the wire. A value of 0 is omitted and
      // reads back as 0.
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
  /// Floats are always written as four fixed bytes when not 0F. Because -0F compares equal to 0F,
  /// negative zero is also omitted and reads back as 0F.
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
  /// 178 is the per-element tag: 22&lt;&lt;3|2, a length-delimited string. The codec writes it
  /// before every element and matches it when reading.
  /// </summary>
  private static readonly pb::FieldCodec<string> _repeated_unlockSkillId_codec
      = pb::FieldCodec.ForString(178);
  /// <summary>
  /// The list is readonly and has no setter; change it through Add, Clear and the like, never by
  /// replacement. Duplicates are allowed, and a null element is rejected by RepeatedField.
  /// Readonly with no setter: change the contents through the list itself. The field is never null,
  /// so an empty list is written as zero bytes.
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
  private static readonly pb::FieldCodec<string> _repeated_usingSkillId_codec
      = pb::FieldCodec.ForString(186);
  /// <summary>
  /// The codec tag 186 is 23&lt;&lt;3|2; this list follows the same rules as UnlockSkillId.
  /// </summary>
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
  private static readonly pb::FieldCodec<string> _repeated_usingArrowSkillId_codec
      = pb::FieldCodec.ForString(194);
  /// <summary>
  /// The codec tag 194 is 24&lt;&lt;3|2. The list is appended to on merge and on parse, never
  /// replaced.
  /// </summary>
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

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as ProFileDataProtobuf);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(ProFileDataProtobuf other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Id != other.Id) return false;
    if (Coin != other.Coin) return false;
    if (VideoNum != other.VideoNum) return false;
    if (CurrWeaponId != other.CurrWeaponId) return false;
    if (CurrTowerId != other.CurrTowerId) return false;
    if (CurrHelmetId != other.CurrHelmetId) return false;
    if (CurrScarfId != other.CurrScarfId) return false;
    if (IsUnlockRush != other.IsUnlockRush) return false;
    if (CurrStageProcess != other.CurrStageProcess) return false;
    if (RushKillCount != other.RushKillCount) return false;
    if (IsVip != other.IsVip) return false;
    // Floats are compared with !=, so the comparison is exact with no tolerance.
    if (HitRate != other.HitRate) return false;
    if (HitHeadRate != other.HitHeadRate) return false;
    if (KillMonsterNum != other.KillMonsterNum) return false;
    if (DeadNum != other.DeadNum) return false;
    if (GameTime != other.GameTime) return false;
    if (MaxCoin != other.MaxCoin) return false;
    if (IsUseGuideLine != other.IsUseGuideLine) return false;
    if (StormSkillNum != other.StormSkillNum) return false;
    if (FireSkillNum != other.FireSkillNum) return false;
    if (IceSkillNum != other.IceSkillNum) return false;
    // RepeatedField equality compares elements in order. The same skill IDs in a different order
    // make two profiles unequal.
    if(!unlockSkillId_.Equals(other.unlockSkillId_)) return false;
    if(!usingSkillId_.Equals(other.usingSkillId_)) return false;
    if(!usingArrowSkillId_.Equals(other.usingArrowSkillId_)) return false;
    if (TotalShotNum != other.TotalShotNum) return false;
    if (HitTargetNum != other.HitTargetNum) return false;
    if (HeadShotNum != other.HeadShotNum) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    // Starts at 1 and XORs in each singular field only when it is not at its default, which keeps
    // the hash consistent with Equals.
    int hash = 1;
    if (Id.Length != 0) hash ^= Id.GetHashCode();
    if (Coin != 0) hash ^= Coin.GetHashCode();
    if (VideoNum != 0) hash ^= VideoNum.GetHashCode();
    if (CurrWeaponId.Length != 0) hash ^= CurrWeaponId.GetHashCode();
    if (CurrTowerId.Length != 0) hash ^= CurrTowerId.GetHashCode();
    if (CurrHelmetId.Length != 0) hash ^= CurrHelmetId.GetHashCode();
    if (CurrScarfId.Length != 0) hash ^= CurrScarfId.GetHashCode();
    if (IsUnlockRush != false) hash ^= IsUnlockRush.GetHashCode();
    if (CurrStageProcess != 0) hash ^= CurrStageProcess.GetHashCode();
    if (RushKillCount != 0) hash ^= RushKillCount.GetHashCode();
    if (IsVip != false) hash ^= IsVip.GetHashCode();
    if (HitRate != 0F) hash ^= HitRate.GetHashCode();
    if (HitHeadRate != 0F) hash ^= HitHeadRate.GetHashCode();
    if (KillMonsterNum != 0) hash ^= KillMonsterNum.GetHashCode();
    if (DeadNum != 0) hash ^= DeadNum.GetHashCode();
    if (GameTime != 0) hash ^= GameTime.GetHashCode();
    if (MaxCoin != 0) hash ^= MaxCoin.GetHashCode();
    if (IsUseGuideLine != false) hash ^= IsUseGuideLine.GetHashCode();
    if (StormSkillNum != 0) hash ^= StormSkillNum.GetHashCode();
    if (FireSkillNum != 0) hash ^= FireSkillNum.GetHashCode();
    if (IceSkillNum != 0) hash ^= IceSkillNum.GetHashCode();
    // Repeated lists are folded in without a default check, because their hash is computed from
    // their contents.
    hash ^= unlockSkillId_.GetHashCode();
    hash ^= usingSkillId_.GetHashCode();
    hash ^= usingArrowSkillId_.GetHashCode();
    if (TotalShotNum != 0) hash ^= TotalShotNum.GetHashCode();
    if (HitTargetNum != 0) hash ^= HitTargetNum.GetHashCode();
    if (HeadShotNum != 0) hash ^= HeadShotNum.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    if (Id.Length != 0) {
      // Tag byte = field number << 3 | wire type. For example 10 = 1<<3|2 (string) and 16 = 2<<3|0
      // (varint).
      output.WriteRawTag(10);
      output.WriteString(Id);
    }
    if (Coin != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Coin);
    }
    if (VideoNum != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(VideoNum);
    }
    if (CurrWeaponId.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(CurrWeaponId);
    }
    if (CurrTowerId.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(CurrTowerId);
    }
    if (CurrHelmetId.Length != 0) {
      output.WriteRawTag(50);
      output.WriteString(CurrHelmetId);
    }
    if (CurrScarfId.Length != 0) {
      output.WriteRawTag(58);
      output.WriteString(CurrScarfId);
    }
    if (IsUnlockRush != false) {
      output.WriteRawTag(64);
      output.WriteBool(IsUnlockRush);
    }
    if (CurrStageProcess != 0) {
      output.WriteRawTag(72);
      output.WriteInt32(CurrStageProcess);
    }
    if (RushKillCount != 0) {
      output.WriteRawTag(80);
      output.WriteInt32(RushKillCount);
    }
    if (IsVip != false) {
      output.WriteRawTag(88);
      output.WriteBool(IsVip);
    }
    if (HitRate != 0F) {
      // 101 = 12<<3|5, the fixed32 wire type; the float follows as four little-endian bytes.
      output.WriteRawTag(101);
      output.WriteFloat(HitRate);
    }
    if (HitHeadRate != 0F) {
      output.WriteRawTag(109);
      output.WriteFloat(HitHeadRate);
    }
    if (KillMonsterNum != 0) {
      output.WriteRawTag(112);
      output.WriteInt32(KillMonsterNum);
    }
    if (DeadNum != 0) {
      output.WriteRawTag(120);
      output.WriteInt32(DeadNum);
    }
    if (GameTime != 0) {
      // Field 16 gives 16<<3|0 = 128, which needs two varint bytes, 0x80 0x01, hence (128, 1).
      // Field 17 likewise gives 136 = 17<<3, written as (136, 1).
      output.WriteRawTag(128, 1);
      output.WriteInt32(GameTime);
    }
    if (MaxCoin != 0) {
      output.WriteRawTag(136, 1);
      output.WriteInt32(MaxCoin);
    }
    if (IsUseGuideLine != false) {
      output.WriteRawTag(144, 1);
      output.WriteBool(IsUseGuideLine);
    }
    if (StormSkillNum != 0) {
      output.WriteRawTag(152, 1);
      output.WriteInt32(StormSkillNum);
    }
    if (FireSkillNum != 0) {
      output.WriteRawTag(160, 1);
      output.WriteInt32(FireSkillNum);
    }
    if (IceSkillNum != 0) {
      output.WriteRawTag(168, 1);
      output.WriteInt32(IceSkillNum);
    }
    // Each element is written as its own tag plus a length-prefixed string. Placing the lists here
    // keeps output in field-number order between fields 21 and 25.
    unlockSkillId_.WriteTo(output, _repeated_unlockSkillId_codec);
    usingSkillId_.WriteTo(output, _repeated_usingSkillId_codec);
    usingArrowSkillId_.WriteTo(output, _repeated_usingArrowSkillId_codec);
    if (TotalShotNum != 0) {
      // 200 = 25<<3|0; as with fields 16 to 21, the tag takes two bytes.
      output.WriteRawTag(200, 1);
      output.WriteInt32(TotalShotNum);
    }
    if (HitTargetNum != 0) {
      output.WriteRawTag(208, 1);
      output.WriteInt32(HitTargetNum);
    }
    if (HeadShotNum != 0) {
      output.WriteRawTag(216, 1);
      output.WriteInt32(HeadShotNum);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    // Must equal exactly the bytes WriteTo emits; the first number in each term is the tag's byte
    // length.
    int size = 0;
    if (Id.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
    }
    if (Coin != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Coin);
    }
    if (VideoNum != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(VideoNum);
    }
    if (CurrWeaponId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(CurrWeaponId);
    }
    if (CurrTowerId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(CurrTowerId);
    }
    if (CurrHelmetId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(CurrHelmetId);
    }
    if (CurrScarfId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(CurrScarfId);
    }
    if (IsUnlockRush != false) {
      size += 1 + 1;
    }
    if (CurrStageProcess != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurrStageProcess);
    }
    if (RushKillCount != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(RushKillCount);
    }
    if (IsVip != false) {
      size += 1 + 1;
    }
    if (HitRate != 0F) {
      // Floats cost a one-byte tag plus a fixed 4 bytes, whatever their value.
      size += 1 + 4;
    }
    if (HitHeadRate != 0F) {
      size += 1 + 4;
    }
    if (KillMonsterNum != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(KillMonsterNum);
    }
    if (DeadNum != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(DeadNum);
    }
    if (GameTime != 0) {
      // Fields numbered 16 and up have two-byte tags. For example, GameTime 3600 adds 2 + 2 varint
      // bytes = 4.
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(GameTime);
    }
    if (MaxCoin != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(MaxCoin);
    }
    if (IsUseGuideLine != false) {
      size += 2 + 1;
    }
    if (StormSkillNum != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(StormSkillNum);
    }
    if (FireSkillNum != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(FireSkillNum);
    }
    if (IceSkillNum != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(IceSkillNum);
    }
    // Each element costs a two-byte tag, a length prefix and its UTF-8 bytes. For example, ["a",
    // "bc"] gives (2+1+1) + (2+1+2) = 9.
    size += unlockSkillId_.CalculateSize(_repeated_unlockSkillId_codec);
    size += usingSkillId_.CalculateSize(_repeated_usingSkillId_codec);
    size += usingArrowSkillId_.CalculateSize(_repeated_usingArrowSkillId_codec);
    if (TotalShotNum != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(TotalShotNum);
    }
    if (HitTargetNum != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(HitTargetNum);
    }
    if (HeadShotNum != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(HeadShotNum);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(ProFileDataProtobuf other) {
    // Merging null is a no-op.
    if (other == null) {
      return;
    }
    // Only values that are not at their default overwrite, so a merge cannot clear a field. A Coin
    // of 0 in other leaves this Coin unchanged.
    if (other.Id.Length != 0) {
      Id = other.Id;
    }
    if (other.Coin != 0) {
      Coin = other.Coin;
    }
    if (other.VideoNum != 0) {
      VideoNum = other.VideoNum;
    }
    if (other.CurrWeaponId.Length != 0) {
      CurrWeaponId = other.CurrWeaponId;
    }
    if (other.CurrTowerId.Length != 0) {
      CurrTowerId = other.CurrTowerId;
    }
    if (other.CurrHelmetId.Length != 0) {
      CurrHelmetId = other.CurrHelmetId;
    }
    if (other.CurrScarfId.Length != 0) {
      CurrScarfId = other.CurrScarfId;
    }
    if (other.IsUnlockRush != false) {
      IsUnlockRush = other.IsUnlockRush;
    }
    if (other.CurrStageProcess != 0) {
      CurrStageProcess = other.CurrStageProcess;
    }
    if (other.RushKillCount != 0) {
      RushKillCount = other.RushKillCount;
    }
    if (other.IsVip != false) {
      IsVip = other.IsVip;
    }
    if (other.HitRate != 0F) {
      HitRate = other.HitRate;
    }
    if (other.HitHeadRate != 0F) {
      HitHeadRate = other.HitHeadRate;
    }
    if (other.KillMonsterNum != 0) {
      KillMonsterNum = other.KillMonsterNum;
    }
    if (other.DeadNum != 0) {
      DeadNum = other.DeadNum;
    }
    if (other.GameTime != 0) {
      GameTime = other.GameTime;
    }
    if (other.MaxCoin != 0) {
      MaxCoin = other.MaxCoin;
    }
    if (other.IsUseGuideLine != false) {
      IsUseGuideLine = other.IsUseGuideLine;
    }
    if (other.StormSkillNum != 0) {
      StormSkillNum = other.StormSkillNum;
    }
    if (other.FireSkillNum != 0) {
      FireSkillNum = other.FireSkillNum;
    }
    if (other.IceSkillNum != 0) {
      IceSkillNum = other.IceSkillNum;
    }
    // Lists are appended, not replaced. For example, this ["s1"] merged with other ["s1","s2"]
    // becomes ["s1","s1","s2"], so merging the same profile twice duplicates its IDs.
    unlockSkillId_.Add(other.unlockSkillId_);
    usingSkillId_.Add(other.usingSkillId_);
    usingArrowSkillId_.Add(other.usingArrowSkillId_);
    if (other.TotalShotNum != 0) {
      TotalShotNum = other.TotalShotNum;
    }
    if (other.HitTargetNum != 0) {
      HitTargetNum = other.HitTargetNum;
    }
    if (other.HeadShotNum != 0) {
      HeadShotNum = other.HeadShotNum;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which stops the loop. Fields already set stay set
    // unless the input carries them, and a repeated singular field keeps its last value.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Also reached when a known field number arrives with a different wire type from the one
          // its case expects.
          input.SkipLastField();
          break;
        case 10: {
          Id = input.ReadString();
          break;
        }
        case 16: {
          Coin = input.ReadInt32();
          break;
        }
        case 24: {
          VideoNum = input.ReadInt32();
          break;
        }
        case 34: {
          CurrWeaponId = input.ReadString();
          break;
        }
        case 42: {
          CurrTowerId = input.ReadString();
          break;
        }
        case 50: {
          CurrHelmetId = input.ReadString();
          break;
        }
        case 58: {
          CurrScarfId = input.ReadString();
          break;
        }
        case 64: {
          IsUnlockRush = input.ReadBool();
          break;
        }
        case 72: {
          CurrStageProcess = input.ReadInt32();
          break;
        }
        case 80: {
          RushKillCount = input.ReadInt32();
          break;
        }
        case 88: {
          IsVip = input.ReadBool();
          break;
        }
        case 101: {
          // Reads four fixed bytes, the counterpart of WriteFloat.
          HitRate = input.ReadFloat();
          break;
        }
        case 109: {
          HitHeadRate = input.ReadFloat();
          break;
        }
        case 112: {
          KillMonsterNum = input.ReadInt32();
          break;
        }
        case 120: {
          DeadNum = input.ReadInt32();
          break;
        }
        // The two-byte varint (128, 1) that WriteTo produced decodes back to the single tag value
        // 128.
        case 128: {
          GameTime = input.ReadInt32();
          break;
        }
        case 136: {
          MaxCoin = input.ReadInt32();
          break;
        }
        case 144: {
          IsUseGuideLine = input.ReadBool();
          break;
        }
        case 152: {
          StormSkillNum = input.ReadInt32();
          break;
        }
        case 160: {
          FireSkillNum = input.ReadInt32();
          break;
        }
        case 168: {
          IceSkillNum = input.ReadInt32();
          break;
        }
        case 178: {
          // Appends the decoded string or strings to the existing list, so parsing into a profile
          // that already has entries keeps them.
          unlockSkillId_.AddEntriesFrom(input, _repeated_unlockSkillId_codec);
          break;
        }
        case 186: {
          usingSkillId_.AddEntriesFrom(input, _repeated_usingSkillId_codec);
          break;
        }
        case 194: {
          usingArrowSkillId_.AddEntriesFrom(input, _repeated_usingArrowSkillId_codec);
          break;
        }
        case 200: {
          TotalShotNum = input.ReadInt32();
          break;
        }
        case 208: {
          HitTargetNum = input.ReadInt32();
          break;
        }
        case 216: {
          HeadShotNum = input.ReadInt32();
          break;
        }
      }
    }
  }

}

#endregion


#endregion Designer generated code
