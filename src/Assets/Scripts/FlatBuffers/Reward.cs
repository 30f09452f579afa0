// automatically generated, do not modify

namespace com.doodle.request
{

using System;
using FlatBuffers;

/// <summary>
/// A nested table of three ints, Type, Reason and Award, each defaulting to 0. Build it with
/// CreateReward, or call StartObject, the Add helpers and EndReward in that order.
/// </summary>
public sealed class Reward : Table {
  public Reward __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Type { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Reason { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Award { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<Reward> CreateReward(FlatBufferBuilder builder,
      int type = 0,
      int reason = 0,
      int award = 0) {
    builder.StartObject(3);
    Reward.AddAward(builder, award);
    Reward.AddReason(builder, reason);
    Reward.AddType(builder, type);
    return Reward.EndReward(builder);
  }

  /// <summary>
  /// AddInt skips a value equal to its default of 0, so a Type of 0 takes no space and still reads
  /// back as 0.
  /// </summary>
  public static void AddType(FlatBufferBuilder builder, int type) { builder.AddInt(0, type, 0); }
  public static void AddReason(FlatBufferBuilder builder, int reason) { builder.AddInt(1, reason, 0); }
  public static void AddAward(FlatBufferBuilder builder, int award) { builder.AddInt(2, award, 0); }
  public static Offset<Reward> EndReward(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<Reward>(o);
  }
};


}
