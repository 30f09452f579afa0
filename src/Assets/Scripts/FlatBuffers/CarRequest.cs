// automatically generated, do not modify

namespace com.doodle.request
{

using System;
using FlatBuffers;

/// <summary>
/// Generated root table of an UPDATE_CAR message, holding the player's uuid and a nested Car.
/// </summary>
public sealed class CarRequest : Table {
  public static CarRequest GetRootAsCarRequest(ByteBuffer _bb) { return GetRootAsCarRequest(_bb, new CarRequest()); }
  /// <summary>
  /// The int at the buffer's Position is the offset from there to the root table.
  /// </summary>
  public static CarRequest GetRootAsCarRequest(ByteBuffer _bb, CarRequest obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CarRequest __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public string Uuid { get { int o = __offset(4); return o != 0 ? __string(o + bb_pos) : null; } }
  public Car Car { get { return GetCar(new Car()); } }
  public Car GetCar(Car obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<CarRequest> CreateCarRequest(FlatBufferBuilder builder,
      StringOffset uuidOffset = default(StringOffset),
      Offset<Car> carOffset = default(Offset<Car>)) {
    builder.StartObject(2);
    // The uuid string and the Car table must already be built, since nothing can be created while
    // this object is open.
    CarRequest.AddCar(builder, carOffset);
    CarRequest.AddUuid(builder, uuidOffset);
    return CarRequest.EndCarRequest(builder);
  }

  public static void AddUuid(FlatBufferBuilder builder, StringOffset uuidOffset) { builder.AddOffset(0, uuidOffset.Value, 0); }
  public static void AddCar(FlatBufferBuilder builder, Offset<Car> carOffset) { builder.AddOffset(1, carOffset.Value, 0); }
  public static Offset<CarRequest> EndCarRequest(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    // Required makes EndCarRequest throw when the uuid field was not set; a default StringOffset
    // is skipped by AddOffset and so fails here.
    builder.Required(o, 4);  // uuid
    return new Offset<CarRequest>(o);
  }
};


}
