/*
 * Builds and exposes the protobuf file descriptor for the ScarfDataProtobuf message. The static
 * constructor decodes an embedded serialized descriptor and links it with no dependency files. It
 * then registers the ScarfDataProtobuf CLR type, its parser and its property names, so Descriptor
 * is ready by the time it is first read.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

public static class ScarfDataProtobufReflection {

  #region Descriptor
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  /// <summary>
  /// Assigned only in the static constructor.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// Runs once, before Descriptor is first read. The property names passed below are matched to the
  /// message's fields in order, so that order must follow the serialized descriptor.
  /// </summary>
  static ScarfDataProtobufReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChdTY2FyZkRhdGFQcm90b2J1Zi5wcm90byKtAQoRU2NhcmZEYXRhUHJvdG9i",
          "dWYSCgoCSUQYASABKAkSDAoETmFtZRgCIAEoCRIQCghNYXhCbG9vZBgDIAEo",
          "BRIVCg1BbmltYXRpb25OYW1lGAQgASgJEgsKA1BpYxgFIAEoCRIQCghDb2lu",
          "Q29zdBgGIAEoBRIRCglNb25leUNvc3QYByABKAUSFgoOVmlkZW9Qb2ludENv",
          "c3QYCCABKAUSCwoDT3duGAkgASgIYgZwcm90bzM="));
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::ScarfDataProtobuf), global::ScarfDataProtobuf.Parser, new[]{ "ID", "Name", "MaxBlood", "AnimationName", "Pic", "CoinCost", "MoneyCost", "VideoPointCost", "Own" }, null, null, null)
          }));
  }
  #endregion

}

#endregion Designer generated code
