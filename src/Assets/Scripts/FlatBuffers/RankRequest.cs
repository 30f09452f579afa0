// automatically generated, do not modify

namespace com.doodle.request
{

using System;
using FlatBuffers;

/// <summary>
/// A request root table with a required Uuid string and two ints, Start and Stop. The Uuid string
/// must be created with the builder before CreateRankRequest is called. EndRankRequest rejects a
/// table without it, and an absent Start or Stop reads back as 0.
/// </summary>
public sealed class RankRequest : Table {
  public static RankRequest GetRootAsRankRequest(ByteBuffer _bb) { return GetRootAsRankRequest(_bb, new RankRequest()); }
  public static RankRequest GetRootAsRankRequest(ByteBuffer _bb, RankRequest obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public RankRequest __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Returns null when the field is absent; otherwise it decodes the string the field points to.
  /// </summary>
  public string Uuid { get { int o = __offset(4); return o != 0 ? __string(o + bb_pos) : null; } }
  public int Start { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Stop { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<RankRequest> CreateRankRequest(FlatBufferBuilder builder,
      StringOffset uuidOffset = default(StringOffset),
      int start = 0,
      int stop = 0) {
    builder.StartObject(3);
    RankRequest.AddStop(builder, stop);
    RankRequest.AddStart(builder, start);
    RankRequest.AddUuid(builder, uuidOffset);
    return RankRequest.EndRankRequest(builder);
  }

  public static void AddUuid(FlatBufferBuilder builder, StringOffset uuidOffset) { builder.AddOffset(0, uuidOffset.Value, 0); }
  public static void AddStart(FlatBufferBuilder builder, int start) { builder.AddInt(1, start, 0); }
  public static void AddStop(FlatBufferBuilder builder, int stop) { builder.AddInt(2, stop, 0); }
  public static Offset<RankRequest> EndRankRequest(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    // Vtable entry 4 is slot 0. The library's Required throws if that field was not written, for
    // example when uuidOffset kept its default of 0, which AddOffset skips as equal to the
    // default.
    builder.Required(o, 4);  // uuid
    return new Offset<RankRequest>(o);
  }
};


}
