/*
 * Builds, once, in the static constructor, the protobuf file descriptor for the weapon data
 * message and exposes it through Descriptor. The descriptor registers WeaponDataProtobuf with its
 * parser and its single field, Own.
 */
#pragma warning disable 1591, 0612, 3021

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
/// <summary>
/// Holds the descriptor of WeaponDataProtobuf.proto.
/// </summary>
public static class WeaponDataProtobufReflection {
  #region Descriptor
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  static WeaponDataProtobufReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
            "ChhXZWFwb25EYXRhUHJvdG9idWYucHJvdG8iIQoSV2VhcG9uRGF0YVByb3Rv",
            "YnDkWmtKC343wkcGAYXqTCPSvHGdzD7w"));
    // FromGeneratedCode takes the serialized descriptor bytes, an empty list of dependency files,
    // and the type map that ties the message to its generated class.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::WeaponDataProtobuf), global::WeaponDataProtobuf.Parser, new[]{ "Own" }, null, null, null)
        }));
  }
  #endregion

}
