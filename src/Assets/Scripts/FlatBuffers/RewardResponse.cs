// automatically generated, do not modify

namespace com.doodle.request
{

using System;
using FlatBuffers;

/// <summary>
/// A response root table that carries a Reward table plus Rank and Season ints. Readers start with
/// GetRootAsRewardResponse; a missing Reward gives null and missing ints give 0. To write one,
/// create the Reward first and pass its offset to CreateRewardResponse.
/// </summary>
public sealed class RewardResponse : Table {
  public static RewardResponse GetRootAsRewardResponse(ByteBuffer _bb) { return GetRootAsRewardResponse(_bb, new RewardResponse()); }
  public static RewardResponse GetRootAsRewardResponse(ByteBuffer _bb, RewardResponse obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public RewardResponse __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Allocates a new Reward on every read; GetReward(obj) reuses an existing instance instead.
  /// </summary>
  public Reward Reward { get { return GetReward(new Reward()); } }
  public Reward GetReward(Reward obj) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public int Rank { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Season { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<RewardResponse> CreateRewardResponse(FlatBufferBuilder builder,
      Offset<Reward> rewardOffset = default(Offset<Reward>),
      int rank = 0,
      int season = 0) {
    builder.StartObject(3);
    // Fields go in from slot 2 down to slot 0; each Add helper's slot number, not this order,
    // decides what each accessor reads.
    RewardResponse.AddSeason(builder, season);
    RewardResponse.AddRank(builder, rank);
    RewardResponse.AddReward(builder, rewardOffset);
    return RewardResponse.EndRewardResponse(builder);
  }

  public static void AddReward(FlatBufferBuilder builder, Offset<Reward> rewardOffset) { builder.AddOffset(0, rewardOffset.Value, 0); }
  public static void AddRank(FlatBufferBuilder builder, int rank) { builder.AddInt(1, rank, 0); }
  public static void AddSeason(FlatBufferBuilder builder, int season) { builder.AddInt(2, season, 0); }
  public static Offset<RewardResponse> EndRewardResponse(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<RewardResponse>(o);
  }
};


}
