// automatically generated, do not modify

namespace com.doodle.request
{

using System;
using FlatBuffers;

/// <summary>
/// Generated root table of a GET_MATCH message, holding only the player's uuid.
/// </summary>
public sealed class MatchRequest : Table {
  public static MatchRequest GetRootAsMatchRequest(ByteBuffer _bb) { return GetRootAsMatchRequest(_bb, new MatchRequest()); }
  public static MatchRequest GetRootAsMatchRequest(ByteBuffer _bb, MatchRequest obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MatchRequest __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Returns null when the buffer has no uuid field.
  /// </summary>
  public string Uuid { get { int o = __offset(4); return o != 0 ? __string(o + bb_pos) : null; } }

  public static Offset<MatchRequest> CreateMatchRequest(FlatBufferBuilder builder,
      StringOffset uuidOffset = default(StringOffset)) {
    builder.StartObject(1);
    // A default uuidOffset equals the default value 0, so AddOffset writes nothing.
    MatchRequest.AddUuid(builder, uuidOffset);
    return MatchRequest.EndMatchRequest(builder);
  }

  public static void AddUuid(FlatBufferBuilder builder, StringOffset uuidOffset) { builder.AddOffset(0, uuidOffset.Value, 0); }
  public static Offset<MatchRequest> EndMatchRequest(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    // This check throws when the uuid was skipped, so CreateMatchRequest never returns a request
    // without a uuid.
    builder.Required(o, 4);  // uuid
    return new Offset<MatchRequest>(o);
  }
};


}
