// automatically generated, do not modify

namespace com.doodle.request
{

using System;
using FlatBuffers;

/// <summary>
/// A request root table that holds a single required Name string. Create the name with the
/// builder's CreateString and pass its offset to CreateSignUpRequest; EndSignUpRequest then checks
/// that slot 0 was written.
/// </summary>
public sealed class SignUpRequest : Table {
  public static SignUpRequest GetRootAsSignUpRequest(ByteBuffer _bb) { return GetRootAsSignUpRequest(_bb, new SignUpRequest()); }
  public static SignUpRequest GetRootAsSignUpRequest(ByteBuffer _bb, SignUpRequest obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public SignUpRequest __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public string Name { get { int o = __offset(4); return o != 0 ? __string(o + bb_pos) : null; } }

  public static Offset<SignUpRequest> CreateSignUpRequest(FlatBufferBuilder builder,
      StringOffset nameOffset = default(StringOffset)) {
    builder.StartObject(1);
    SignUpRequest.AddName(builder, nameOffset);
    return SignUpRequest.EndSignUpRequest(builder);
  }

  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(0, nameOffset.Value, 0); }
  public static Offset<SignUpRequest> EndSignUpRequest(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    // Throws if the name was not written, for example when nameOffset kept its default value of 0,
    // which AddOffset skips.
    builder.Required(o, 4);  // name
    return new Offset<SignUpRequest>(o);
  }
};


}
