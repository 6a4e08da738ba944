/*
 * Builds the protobuf file descriptor that HelDataProtobuf.Descriptor reads, once, from serialized
 * descriptor bytes embedded as base64 text.
 */
#pragma warning disable 1591, 0612, 3021

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
public static class HelDataProtobufReflection {
  #region Descriptor
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  static HelDataProtobufReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
            "ChVIZWxEYXRhUHJvdG9idWYucHJvdG8iqwEKD0hlbERhdGFQcm90b2J1ZhIK",
            "CgJJRBgBIAEoCRIMCgROYW1lGAIgASgJEhAKCE1heEJsb29kGAMgASgFEhUK",
            "DUFuaW1hdGlvbk5hbWUYBCABKAkSCwoDUGljGAUgASgJEhAKCENvaW5Db3N0",
            "GAYgASgFEhEKCU1vbmV5Q29zdBgHIAEoBRIWCg5WaWRlb1BvaW50Q29zdBgI",
            "IAEoBRILCgNPd24YCSABKAhiBnByb3RvMw=="));
    // The empty array means no other descriptor files are needed. The name array maps the
    // descriptor's fields, in order, to HelDataProtobuf properties, so the two must stay in step.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::HelDataProtobuf), global::HelDataProtobuf.Parser, new[]{ "ID", "Name", "MaxBlood", "AnimationName", "Pic", "CoinCost", "MoneyCost", "VideoPointCost", "Own" }, null, null, null)
        }));
  }
  #endregion

}
