// automatically generated, do not modify

namespace com.doodle.request
{

using System;
using FlatBuffers;

/// <summary>
/// Reads and writes a FlatBuffers table that holds an int Rp and a vector of Race tables. Reading
/// starts at GetRootAsMatchResponse, and the accessors look each field up through the vtable,
/// falling back to 0 or null when it is absent. To write one, build the Race tables and their
/// vector first, then pass the vector offset to CreateMatchResponse.
/// </summary>
public sealed class MatchResponse : Table {
  public static MatchResponse GetRootAsMatchResponse(ByteBuffer _bb) { return GetRootAsMatchResponse(_bb, new MatchResponse()); }
  /// <summary>
  /// The int stored at the buffer's current Position is the root table's offset from that Position;
  /// for example, Position 0 holding 12 puts the table at byte 12.
  /// </summary>
  public static MatchResponse GetRootAsMatchResponse(ByteBuffer _bb, MatchResponse obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MatchResponse __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Rp { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public Race GetRaces(int j) { return GetRaces(new Race(), j); }
  public Race GetRaces(Race obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int RacesLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<MatchResponse> CreateMatchResponse(FlatBufferBuilder builder,
      int rp = 0,
      VectorOffset racesOffset = default(VectorOffset)) {
    builder.StartObject(2);
    MatchResponse.AddRaces(builder, racesOffset);
    MatchResponse.AddRp(builder, rp);
    return MatchResponse.EndMatchResponse(builder);
  }

  public static void AddRp(FlatBufferBuilder builder, int rp) { builder.AddInt(0, rp, 0); }
  public static void AddRaces(FlatBufferBuilder builder, VectorOffset racesOffset) { builder.AddOffset(1, racesOffset.Value, 0); }
  /// <summary>
  /// The builder writes back to front, so offsets are pushed from the last element down, which
  /// leaves data[0] at index 0.
  /// </summary>
  public static VectorOffset CreateRacesVector(FlatBufferBuilder builder, Offset<Race>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static Offset<MatchResponse> EndMatchResponse(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MatchResponse>(o);
  }
};


}
