/*
 * Holds one tower record and reads and writes it in protobuf binary form. The record has string
 * Id, Name, AnimationName and Pic, and int32 MaxBlood and three costs. A field at its default is
 * left out of WriteTo, CalculateSize and the hash, so WriteTo and CalculateSize stay in step and a
 * default record serializes to nothing. Parser builds an empty instance and fills it through
 * MergeFrom(CodedInputStream). Descriptor comes from TowerDataProtobufReflection, which registers
 * these eight property names.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
/// <summary>
/// Tower record: id, name, max blood, animation, picture and prices.
/// </summary>
public sealed class TowerDataProtobuf : pb::IMessage<TowerDataProtobuf> {
  /// <summary>
  /// One parser serves every read; its factory returns a fresh empty record for MergeFrom to fill.
  /// </summary>
  private static readonly pb::MessageParser<TowerDataProtobuf> _parser = new pb::MessageParser<TowerDataProtobuf>(() => new TowerDataProtobuf());

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public TowerDataProtobuf() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public TowerDataProtobuf(TowerDataProtobuf other) : this() {
    // All eight fields are immutable strings or ints, so this field copy yields an independent
    // record.
    id_ = other.id_;
    name_ = other.name_;
    maxBlood_ = other.maxBlood_;
    animationName_ = other.animationName_;
    pic_ = other.pic_;
    coinCost_ = other.coinCost_;
    moneyCost_ = other.moneyCost_;
    videoPointCost_ = other.videoPointCost_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<TowerDataProtobuf> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // The tower message is the first and only message type in that file descriptor.
    get { return global::TowerDataProtobufReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public TowerDataProtobuf Clone() {
    return new TowerDataProtobuf(this);
  }

  /// <summary>Field number for the "Id" field.</summary>
  public const int IdFieldNumber = 1;
  private string id_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Id {
    get { return id_; }
    set {
      // Rejecting null keeps every string field non-null, which the Length checks in WriteTo,
      // CalculateSize and GetHashCode rely on.
      id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "Name" field.</summary>
  public const int NameFieldNumber = 2;
  private string name_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Name {
    get { return name_; }
    set {
      name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "MaxBlood" field.</summary>
  public const int MaxBloodFieldNumber = 3;
  private int maxBlood_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int MaxBlood {
    get { return maxBlood_; }
    set {
      maxBlood_ = value;
    }
  }

  /// <summary>Field number for the "AnimationName" field.</summary>
  public const int AnimationNameFieldNumber = 4;
  private string animationName_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string AnimationName {
    get { return animationName_; }
    set {
      animationName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "Pic" field.</summary>
  public const int PicFieldNumber = 5;
  private string pic_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Pic {
    get { return pic_; }
    set {
      pic_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "CoinCost" field.</summary>
  public const int CoinCostFieldNumber = 6;
  private int coinCost_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CoinCost {
    get { return coinCost_; }
    set {
      coinCost_ = value;
    }
  }

  /// <summary>Field number for the "MoneyCost" field.</summary>
  public const int MoneyCostFieldNumber = 7;
  private int moneyCost_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int MoneyCost {
    get { return moneyCost_; }
    set {
      moneyCost_ = value;
    }
  }

  /// <summary>Field number for the "VideoPointCost" field.</summary>
  public const int VideoPointCostFieldNumber = 8;
  private int videoPointCost_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int VideoPointCost {
    get { return videoPointCost_; }
    set {
      videoPointCost_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // A non-tower argument turns into null here and compares unequal.
    return Equals(other as TowerDataProtobuf);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(TowerDataProtobuf other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Fields are compared in field-number order, and the first difference returns false.
    if (Id != other.Id) return false;
    if (Name != other.Name) return false;
    if (MaxBlood != other.MaxBlood) return false;
    if (AnimationName != other.AnimationName) return false;
    if (Pic != other.Pic) return false;
    if (CoinCost != other.CoinCost) return false;
    if (MoneyCost != other.MoneyCost) return false;
    if (VideoPointCost != other.VideoPointCost) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Default fields add nothing, so a record with all defaults hashes to 1.
    int hash = 1;
    if (Id.Length != 0) hash ^= Id.GetHashCode();
    if (Name.Length != 0) hash ^= Name.GetHashCode();
    if (MaxBlood != 0) hash ^= MaxBlood.GetHashCode();
    if (AnimationName.Length != 0) hash ^= AnimationName.GetHashCode();
    if (Pic.Length != 0) hash ^= Pic.GetHashCode();
    if (CoinCost != 0) hash ^= CoinCost.GetHashCode();
    if (MoneyCost != 0) hash ^= MoneyCost.GetHashCode();
    if (VideoPointCost != 0) hash ^= VideoPointCost.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Tag 10 is field 1 with length-delimited wire type 2 (1<<3|2), followed by the length and the
    // bytes.
    if (Id.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(Id);
    }
    if (Name.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(Name);
    }
    if (MaxBlood != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(MaxBlood);
    }
    if (AnimationName.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(AnimationName);
    }
    if (Pic.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(Pic);
    }
    if (CoinCost != 0) {
      // Tag 48 is field 6 as a varint (6<<3|0).
      output.WriteRawTag(48);
      output.WriteInt32(CoinCost);
    }
    if (MoneyCost != 0) {
      output.WriteRawTag(56);
      output.WriteInt32(MoneyCost);
    }
    if (VideoPointCost != 0) {
      output.WriteRawTag(64);
      output.WriteInt32(VideoPointCost);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (Id.Length != 0) {
      // Name "Tower" costs 1 tag byte + 1 length byte + 5 bytes = 7.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
    }
    if (Name.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
    }
    if (MaxBlood != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxBlood);
    }
    if (AnimationName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(AnimationName);
    }
    if (Pic.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Pic);
    }
    if (CoinCost != 0) {
      // CoinCost 100 fits one varint byte, 2 bytes with the tag; 128 needs a second byte, 3 in
      // total.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(CoinCost);
    }
    if (MoneyCost != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(MoneyCost);
    }
    if (VideoPointCost != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(VideoPointCost);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(TowerDataProtobuf other) {
    if (other == null) {
      return;
    }
    // Only non-default source values are copied, so a merge cannot clear a field back to empty or
    // 0.
    if (other.Id.Length != 0) {
      Id = other.Id;
    }
    if (other.Name.Length != 0) {
      Name = other.Name;
    }
    if (other.MaxBlood != 0) {
      MaxBlood = other.MaxBlood;
    }
    if (other.AnimationName.Length != 0) {
      AnimationName = other.AnimationName;
    }
    if (other.Pic.Length != 0) {
      Pic = other.Pic;
    }
    if (other.CoinCost != 0) {
      CoinCost = other.CoinCost;
    }
    if (other.MoneyCost != 0) {
      MoneyCost = other.MoneyCost;
    }
    if (other.VideoPointCost != 0) {
      VideoPointCost = other.VideoPointCost;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // Reading stops when ReadTag returns 0 at the end of the stream, and repeated fields keep the
    // last value read.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unrecognised tags are skipped and discarded rather than stored.
          input.SkipLastField();
          break;
        case 10: {
          Id = input.ReadString();
          break;
        }
        case 18: {
          Name = input.ReadString();
          break;
        }
        case 24: {
          MaxBlood = input.ReadInt32();
          break;
        }
        case 34: {
          AnimationName = input.ReadString();
          break;
        }
        case 42: {
          Pic = input.ReadString();
          break;
        }
        case 48: {
          CoinCost = input.ReadInt32();
          break;
        }
        case 56: {
          MoneyCost = input.ReadInt32();
          break;
        }
        case 64: {
          VideoPointCost = input.ReadInt32();
          break;
        }
      }
    }
  }

}

#endregion

#endregion Designer generated code
