/*
 * Holds one record of nine scalar fields as a protobuf message and converts it to and from the
 * protobuf binary format. WriteTo and CalculateSize walk the fields in the same order and skip the
 * same fields, so the computed size matches the bytes written. A field at its default (0, false or
 * "") is left out of both. MergeFrom(CodedInputStream) is the reverse path: it sends each tag it
 * reads to the matching setter, and the static Parser creates a fresh instance before merging into
 * it. Descriptor links the class to the file descriptor that HelDataProtobufReflection builds.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
public sealed class HelDataProtobuf : pb::IMessage<HelDataProtobuf> {
  /// <summary>
  /// The factory gives every parse a new instance with all fields at their defaults, so a parsed
  /// message holds only what the input bytes carry.
  /// </summary>
  private static readonly pb::MessageParser<HelDataProtobuf> _parser = new pb::MessageParser<HelDataProtobuf>(() => new HelDataProtobuf());

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public HelDataProtobuf() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public HelDataProtobuf(HelDataProtobuf other) : this() {
    // Every field is a value type or an immutable string, so copying the fields one by one gives a
    // fully independent copy; Clone relies on this constructor.
    iD_ = other.iD_;
    name_ = other.name_;
    maxBlood_ = other.maxBlood_;
    animationName_ = other.animationName_;
    pic_ = other.pic_;
    coinCost_ = other.coinCost_;
    moneyCost_ = other.moneyCost_;
    videoPointCost_ = other.videoPointCost_;
    own_ = other.own_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<HelDataProtobuf> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 0 works because the reflection class registers exactly one message type. The first
    // access runs that class's static constructor, which builds the descriptor.
    get { return global::HelDataProtobufReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public HelDataProtobuf Clone() {
    return new HelDataProtobuf(this);
  }

  /// <summary>Field number for the "ID" field.</summary>
  public const int IDFieldNumber = 1;
  private string iD_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ID {
    get { return iD_; }
    set {
      // CheckNotNull throws ArgumentNullException for null. This keeps every string field
      // non-null, so the Length checks in WriteTo, CalculateSize, GetHashCode and MergeFrom cannot
      // throw.
      iD_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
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
      // A value of 0 is never written, so after a round trip 0 and never-set look the same. A
      // negative value is written as a 10-byte varint.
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

  /// <summary>Field number for the "Own" field.</summary>
  public const int OwnFieldNumber = 9;
  private bool own_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Own {
    get { return own_; }
    set {
      own_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // The as cast yields null for any other type, and the typed overload returns false for null.
    return Equals(other as HelDataProtobuf);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(HelDataProtobuf other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // String comparison with != is ordinal and by value, not by reference.
    if (ID != other.ID) return false;
    if (Name != other.Name) return false;
    if (MaxBlood != other.MaxBlood) return false;
    if (AnimationName != other.AnimationName) return false;
    if (Pic != other.Pic) return false;
    if (CoinCost != other.CoinCost) return false;
    if (MoneyCost != other.MoneyCost) return false;
    if (VideoPointCost != other.VideoPointCost) return false;
    if (Own != other.Own) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in only the fields that are not at their default. A message with every
    // field at its default hashes to 1, and messages that Equals calls equal hash the same.
    int hash = 1;
    if (ID.Length != 0) hash ^= ID.GetHashCode();
    if (Name.Length != 0) hash ^= Name.GetHashCode();
    if (MaxBlood != 0) hash ^= MaxBlood.GetHashCode();
    if (AnimationName.Length != 0) hash ^= AnimationName.GetHashCode();
    if (Pic.Length != 0) hash ^= Pic.GetHashCode();
    if (CoinCost != 0) hash ^= CoinCost.GetHashCode();
    if (MoneyCost != 0) hash ^= MoneyCost.GetHashCode();
    if (VideoPointCost != 0) hash ^= VideoPointCost.GetHashCode();
    if (Own != false) hash ^= Own.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Each tag byte is field number shifted left 3, OR wire type. For example 10 = 1<<3|2
    // (length-delimited string), 24 = 3<<3|0 (varint) and 72 = 9<<3|0 (bool varint). Fields go out
    // in field-number order.
    if (ID.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(ID);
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
    if (Own != false) {
      output.WriteRawTag(72);
      output.WriteBool(Own);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // Must equal the byte count WriteTo produces; the leading 1 in each term is the one-byte tag.
    // For example, ID "abc" adds 1 + (1 length byte + 3 UTF-8 bytes) = 5, and MaxBlood 300 adds 1
    // + 2 varint bytes = 3.
    int size = 0;
    if (ID.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ID);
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
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(CoinCost);
    }
    if (MoneyCost != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(MoneyCost);
    }
    if (VideoPointCost != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(VideoPointCost);
    }
    if (Own != false) {
      // A true bool is always one varint byte, so the field costs its tag plus 1.
      size += 1 + 1;
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(HelDataProtobuf other) {
    // Merging null is a no-op rather than an error.
    if (other == null) {
      return;
    }
    // Only values that are not at their default overwrite, so a merge can never reset a field. For
    // example, if this MaxBlood is 50 and other.MaxBlood is 0, it stays 50.
    if (other.ID.Length != 0) {
      ID = other.ID;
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
    if (other.Own != false) {
      Own = other.Own;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop. Existing values are not
    // cleared first. If a field appears twice, the later value wins.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Also reached when a known field number arrives with another wire type. For example,
          // tag 26 (field 3, length-delimited) does not match case 24, so it is skipped.
          input.SkipLastField();
          break;
        case 10: {
          ID = input.ReadString();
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
        case 72: {
          Own = input.ReadBool();
          break;
        }
      }
    }
  }

}

#endregion


#endregion Designer generated code
