// automatically generated, do not modify

namespace com.doodle.request
{

using System;
using FlatBuffers;

/// <summary>
/// Reads and writes a three-field table (uuid, order ID, dollar amount) inside a FlatBuffers byte
/// buffer, without copying the buffer.
/// </summary>
public sealed class BillingRequest : Table {
  public static BillingRequest GetRootAsBillingRequest(ByteBuffer _bb) { return GetRootAsBillingRequest(_bb, new BillingRequest()); }
  /// <summary>
  /// The int stored at the buffer's current position is an offset relative to that position, so
  /// adding them gives the table start; for example, Position 8 holding 16 puts the table at 24.
  /// </summary>
  public static BillingRequest GetRootAsBillingRequest(ByteBuffer _bb, BillingRequest obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public BillingRequest __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable slots 4, 6 and 8 map to field indices 0, 1 and 2 (4 + 2 × index); __offset returns 0
  /// when the field was never written, which yields null here.
  /// </summary>
  public string Uuid { get { int o = __offset(4); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetUuidBytes() { return __vector_as_arraysegment(4); }
  public string OrderID { get { int o = __offset(6); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetOrderIDBytes() { return __vector_as_arraysegment(6); }
  /// <summary>
  /// An absent field reads as 0, the same default that AddDollar passes, so a stored zero and a
  /// missing value look identical.
  /// </summary>
  public int Dollar { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// Both strings must already be created on the builder, because only their offsets are passed in.
  /// </summary>
  public static Offset<BillingRequest> CreateBillingRequest(FlatBufferBuilder builder,
      StringOffset uuidOffset = default(StringOffset),
      StringOffset orderIDOffset = default(StringOffset),
      int dollar = 0) {
    builder.StartObject(3);
    BillingRequest.AddDollar(builder, dollar);
    BillingRequest.AddOrderID(builder, orderIDOffset);
    BillingRequest.AddUuid(builder, uuidOffset);
    return BillingRequest.EndBillingRequest(builder);
  }

  public static void StartBillingRequest(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddUuid(FlatBufferBuilder builder, StringOffset uuidOffset) { builder.AddOffset(0, uuidOffset.Value, 0); }
  public static void AddOrderID(FlatBufferBuilder builder, StringOffset orderIDOffset) { builder.AddOffset(1, orderIDOffset.Value, 0); }
  public static void AddDollar(FlatBufferBuilder builder, int dollar) { builder.AddInt(2, dollar, 0); }
  public static Offset<BillingRequest> EndBillingRequest(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    // Required fails the build if slot 4 or 6 was left unset, so uuid and orderID can never be
    // null in a finished BillingRequest.
    builder.Required(o, 4);  // uuid
    builder.Required(o, 6);  // orderID
    return new Offset<BillingRequest>(o);
  }
};


}
