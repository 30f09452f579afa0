// automatically generated, do not modify

namespace com.doodle.request
{

using System;
using FlatBuffers;

/// <summary>
/// A response root table with five ints (Rank, Total, Rp, Season, TimeRemain), a vector of User
/// tables and a nested RewardList. Reading starts from GetRootAsRankResponse, and each accessor
/// yields 0, null or a length of 0 when its field was not written. To build one, first create the
/// User tables, their vector with CreateUsersVector, and the RewardList. Then pass those offsets to
/// CreateRankResponse, which opens a seven-field table, adds every field and closes it.
/// </summary>
public sealed class RankResponse : Table {
  public static RankResponse GetRootAsRankResponse(ByteBuffer _bb) { return GetRootAsRankResponse(_bb, new RankResponse()); }
  public static RankResponse GetRootAsRankResponse(ByteBuffer _bb, RankResponse obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public RankResponse __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Rank { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Total { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Rp { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Season { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TimeRemain { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public User GetUsers(int j) { return GetUsers(new User(), j); }
  /// <summary>
  /// Vtable entry 14 is slot 5. Each vector element is a 4-byte offset, so element 2 is read at the
  /// vector start + 8 and followed to its User table; j is expected to be below UsersLength.
  /// </summary>
  public User GetUsers(User obj, int j) { int o = __offset(14); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Gives 0 when the vector is absent, so a loop bounded by UsersLength reads nothing.
  /// </summary>
  public int UsersLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
  public RewardList Rewards { get { return GetRewards(new RewardList()); } }
  public RewardList GetRewards(RewardList obj) { int o = __offset(16); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<RankResponse> CreateRankResponse(FlatBufferBuilder builder,
      int rank = 0,
      int total = 0,
      int rp = 0,
      int season = 0,
      int timeRemain = 0,
      VectorOffset usersOffset = default(VectorOffset),
      Offset<RewardList> rewardsOffset = default(Offset<RewardList>)) {
    // The count 7 must cover the highest slot used, which is 6 for rewards. Fields go in from the
    // last slot to the first, but each Add helper's slot number, not this order, decides what each
    // accessor finds.
    builder.StartObject(7);
    RankResponse.AddRewards(builder, rewardsOffset);
    RankResponse.AddUsers(builder, usersOffset);
    RankResponse.AddTimeRemain(builder, timeRemain);
    RankResponse.AddSeason(builder, season);
    RankResponse.AddRp(builder, rp);
    RankResponse.AddTotal(builder, total);
    RankResponse.AddRank(builder, rank);
    return RankResponse.EndRankResponse(builder);
  }

  public static void AddRank(FlatBufferBuilder builder, int rank) { builder.AddInt(0, rank, 0); }
  public static void AddTotal(FlatBufferBuilder builder, int total) { builder.AddInt(1, total, 0); }
  public static void AddRp(FlatBufferBuilder builder, int rp) { builder.AddInt(2, rp, 0); }
  public static void AddSeason(FlatBufferBuilder builder, int season) { builder.AddInt(3, season, 0); }
  public static void AddTimeRemain(FlatBufferBuilder builder, int timeRemain) { builder.AddInt(4, timeRemain, 0); }
  public static void AddUsers(FlatBufferBuilder builder, VectorOffset usersOffset) { builder.AddOffset(5, usersOffset.Value, 0); }
  /// <summary>
  /// An empty array gives an empty vector, which reads back with UsersLength 0.
  /// </summary>
  public static VectorOffset CreateUsersVector(FlatBufferBuilder builder, Offset<User>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void AddRewards(FlatBufferBuilder builder, Offset<RewardList> rewardsOffset) { builder.AddOffset(6, rewardsOffset.Value, 0); }
  public static Offset<RankResponse> EndRankResponse(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<RankResponse>(o);
  }
};


}
