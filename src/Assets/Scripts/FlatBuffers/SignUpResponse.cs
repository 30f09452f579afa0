// automatically generated, do not modify

namespace com.doodle.request
{

using System;
using FlatBuffers;

/// <summary>
/// A response root table with one Uuid string. EndSignUpResponse does not check that the field was
/// written, so Uuid can read back as null.
/// </summary>
public sealed class SignUpResponse : Table {
  public static SignUpResponse GetRootAsSignUpResponse(ByteBuffer _bb) { return GetRootAsSignUpResponse(_bb, new SignUpResponse()); }
  public static SignUpResponse GetRootAsSignUpResponse(ByteBuffer _bb, SignUpResponse obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public SignUpResponse __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __string reads the length-prefixed string that the field points to.
  /// </summary>
  public string Uuid { get { int o = __offset(4); return o != 0 ? __string(o + bb_pos) : null; } }

  public static Offset<SignUpResponse> CreateSignUpResponse(FlatBufferBuilder builder,
      StringOffset uuidOffset = default(StringOffset)) {
    builder.StartObject(1);
    SignUpResponse.AddUuid(builder, uuidOffset);
    return SignUpResponse.EndSignUpResponse(builder);
  }

  /// <summary>
  /// A default StringOffset has the value 0, equal to the default, so nothing is written and the
  /// field stays absent.
  /// </summary>
  public static void AddUuid(FlatBufferBuilder builder, StringOffset uuidOffset) { builder.AddOffset(0, uuidOffset.Value, 0); }
  public static Offset<SignUpResponse> EndSignUpResponse(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<SignUpResponse>(o);
  }
};


}
