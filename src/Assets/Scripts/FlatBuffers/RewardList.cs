// automatically generated, do not modify

namespace com.doodle.request
{

using System;
using FlatBuffers;

/// <summary>
/// A nested table that wraps a single vector of RewardConfig tables, read through RewardsLength and
/// GetRewards(j). The configs and their vector must be built before CreateRewardList opens this
/// table.
/// </summary>
public sealed class RewardList : Table {
  public RewardList __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public RewardConfig GetRewards(int j) { return GetRewards(new RewardConfig(), j); }
  /// <summary>
  /// Passing obj rebinds that instance with __init instead of allocating a new one, so a loop can
  /// reuse one RewardConfig for every index.
  /// </summary>
  public RewardConfig GetRewards(RewardConfig obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int RewardsLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<RewardList> CreateRewardList(FlatBufferBuilder builder,
      VectorOffset rewardsOffset = default(VectorOffset)) {
    builder.StartObject(1);
    RewardList.AddRewards(builder, rewardsOffset);
    return RewardList.EndRewardList(builder);
  }

  public static void AddRewards(FlatBufferBuilder builder, VectorOffset rewardsOffset) { builder.AddOffset(0, rewardsOffset.Value, 0); }
  /// <summary>
  /// Offsets are pushed from the last element down, so data[0] becomes element 0 in the finished
  /// vector.
  /// </summary>
  public static VectorOffset CreateRewardsVector(FlatBufferBuilder builder, Offset<RewardConfig>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static Offset<RewardList> EndRewardList(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<RewardList>(o);
  }
};


}
