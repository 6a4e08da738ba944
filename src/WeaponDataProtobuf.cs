/*
 * Holds a weapon record with the single bool Own as field 1 and converts it to and from protobuf
 * binary form. False is the default and is never written, so an unowned record serializes to zero
 * bytes and an owned one to two. Parser creates an empty instance and fills it through
 * MergeFrom(CodedInputStream). Descriptor comes from the first message type of
 * WeaponDataProtobufReflection.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
/// <summary>
/// Weapon record saved per weapon: the owned flag.
/// </summary>
public sealed class WeaponDataProtobuf : pb::IMessage<WeaponDataProtobuf> {
  private static readonly pb::MessageParser<WeaponDataProtobuf> _parser = new pb::MessageParser<WeaponDataProtobuf>(() => new WeaponDataProtobuf());

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public WeaponDataProtobuf() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public WeaponDataProtobuf(WeaponDataProtobuf other) : this() {
    own_ = other.own_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<WeaponDataProtobuf> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::WeaponDataProtobufReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public WeaponDataProtobuf Clone() {
    return new WeaponDataProtobuf(this);
  }

  /// <summary>Field number for the "Own" field.</summary>
  public const int OwnFieldNumber = 1;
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
    return Equals(other as WeaponDataProtobuf);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(WeaponDataProtobuf other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Own is the only field, so any two records with the same flag are equal.
    if (Own != other.Own) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // A false flag leaves the hash at 1; a true flag XORs in the bool's hash.
    if (Own != false) hash ^= Own.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (Own != false) {
      // Tag 8 is field 1 with varint wire type 0 (1<<3|0), followed by one byte for the bool.
      output.WriteRawTag(8);
      output.WriteBool(Own);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (Own != false) {
      size += 1 + 1;
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(WeaponDataProtobuf other) {
    if (other == null) {
      return;
    }
    // Merging copies only a true flag, so a false source leaves an owned record owned.
    if (other.Own != false) {
      Own = other.Own;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag other than 8 is skipped and dropped.
          input.SkipLastField();
          break;
        case 8: {
          Own = input.ReadBool();
          break;
        }
      }
    }
  }

}

#endregion

#endregion Designer generated code
