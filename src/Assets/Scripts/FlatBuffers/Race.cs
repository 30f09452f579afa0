// automatically generated, do not modify

namespace com.doodle.request
{

using System;
using FlatBuffers;

/// <summary>
/// A nested table that pairs a User and a Car, each stored as an offset to its own table. Finish
/// the User and the Car before CreateRace, because the builder keeps only one table open at a time.
/// </summary>
public sealed class Race : Table {
  public Race __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public User User { get { return GetUser(new User()); } }
  /// <summary>
  /// __indirect follows the offset stored in the field to the User table. The result is null when
  /// the field is absent, and the User property allocates a new object on every read.
  /// </summary>
  public User GetUser(User obj) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public Car Car { get { return GetCar(new Car()); } }
  public Car GetCar(Car obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<Race> CreateRace(FlatBufferBuilder builder,
      Offset<User> userOffset = default(Offset<User>),
      Offset<Car> carOffset = default(Offset<Car>)) {
    builder.StartObject(2);
    Race.AddCar(builder, carOffset);
    Race.AddUser(builder, userOffset);
    return Race.EndRace(builder);
  }

  public static void AddUser(FlatBufferBuilder builder, Offset<User> userOffset) { builder.AddOffset(0, userOffset.Value, 0); }
  public static void AddCar(FlatBufferBuilder builder, Offset<Car> carOffset) { builder.AddOffset(1, carOffset.Value, 0); }
  public static Offset<Race> EndRace(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<Race>(o);
  }
};


}
