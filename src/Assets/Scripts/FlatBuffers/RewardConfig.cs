// automatically generated, do not modify

namespace com.doodle.request
{

using System;
using FlatBuffers;

/// <summary>
/// A nested table that holds an int range, Start and End, and a Reward table reached by offset. The
/// Reward must be finished before CreateRewardConfig opens this table, because the builder allows
/// only one open table at a time.
/// </summary>
public sealed class RewardConfig : Table {
  public RewardConfig __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Start { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Reads 0 when the field is absent, the same as a written 0.
  /// </summary>
  public int End { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public Reward Award { get { return GetAward(new Reward()); } }
  /// <summary>
  /// Null when no Reward offset was written; otherwise __indirect turns the stored relative offset
  /// into the Reward's position in the same buffer.
  /// </summary>
  public Reward GetAward(Reward obj) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<RewardConfig> CreateRewardConfig(FlatBufferBuilder builder,
      int start = 0,
      int end = 0,
      Offset<Reward> awardOffset = default(Offset<Reward>)) {
    builder.StartObject(3);
    RewardConfig.AddAward(builder, awardOffset);
    RewardConfig.AddEnd(builder, end);
    RewardConfig.AddStart(builder, start);
    return RewardConfig.EndRewardConfig(builder);
  }

  public static void AddStart(FlatBufferBuilder builder, int start) { builder.AddInt(0, start, 0); }
  public static void AddEnd(FlatBufferBuilder builder, int end) { builder.AddInt(1, end, 0); }
  public static void AddAward(FlatBufferBuilder builder, Offset<Reward> awardOffset) { builder.AddOffset(2, awardOffset.Value, 0); }
  public static Offset<RewardConfig> EndRewardConfig(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<RewardConfig>(o);
  }
};


}
