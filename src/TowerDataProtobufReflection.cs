/*
 * Builds the descriptor for TowerDataProtobuf once, in a static constructor that runs on the
 * class's first use. It decodes the embedded base64 descriptor bytes and passes them to
 * FileDescriptor.FromGeneratedCode with no dependencies. The single message type is bound to
 * TowerDataProtobuf, its Parser and its eight property names. TowerDataProtobuf.Descriptor reads
 * that message type back as MessageTypes[0].
 */
#pragma warning disable 1591, 0612, 3021

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
/// <summary>
/// Holds the descriptor of TowerDataProtobuf.proto.
/// </summary>
public static class TowerDataProtobufReflection {
  #region Descriptor
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  static TowerDataProtobufReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
            "ChdUb3dlckRhdGFQcm90b2J1Zi5wcm90byKgAQoRVG93ZXJEYXRhUHJvdG9i",
            "dWYSCgoCSWQYASABKAkSDAoETmFtZRgCIAEoCRIQCghNYXhCbG9vZBgDIAEo",
            "BRIVCg1BbmltYXRpb25OYW1lGAQgASgJEgsKA1BpYxgFIAEoCRIQCghDb2lu",
            "Q29zdBgGIAEoBRIRCglNb25leUNvc3QYByABKAUSFgoOVmlkZW9Qb2ludENv",
            "c3QYCCABKAViBnByb3RvMw=="));
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::TowerDataProtobuf), global::TowerDataProtobuf.Parser, new[]{ "Id", "Name", "MaxBlood", "AnimationName", "Pic", "CoinCost", "MoneyCost", "VideoPointCost" }, null, null, null)
        }));
  }
  #endregion

}
