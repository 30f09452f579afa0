// automatically generated, do not modify

namespace com.doodle.request
{

using System;
using FlatBuffers;

/// <summary>
/// A request root table with one required Uuid string. Create the string first; CreateRewardRequest
/// then writes it into slot 0, and EndRewardRequest checks that it is present.
/// </summary>
public sealed class RewardRequest : Table {
  public static RewardRequest GetRootAsRewardRequest(ByteBuffer _bb) { return GetRootAsRewardRequest(_bb, new RewardRequest()); }
  /// <summary>
  /// obj is rebound to the root table found in _bb and returned, so one instance can be reused
  /// across buffers.
  /// </summary>
  public static RewardRequest GetRootAsRewardRequest(ByteBuffer _bb, RewardRequest obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public RewardRequest __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Null when the uuid field is absent.
  /// </summary>
  public string Uuid { get { int o = __offset(4); return o != 0 ? __string(o + bb_pos) : null; } }

  public static Offset<RewardRequest> CreateRewardRequest(FlatBufferBuilder builder,
      StringOffset uuidOffset = default(StringOffset)) {
    builder.StartObject(1);
    RewardRequest.AddUuid(builder, uuidOffset);
    return RewardRequest.EndRewardRequest(builder);
  }

  public static void AddUuid(FlatBufferBuilder builder, StringOffset uuidOffset) { builder.AddOffset(0, uuidOffset.Value, 0); }
  public static Offset<RewardRequest> EndRewardRequest(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    builder.Required(o, 4);  // uuid
    return new Offset<RewardRequest>(o);
  }
};


}
