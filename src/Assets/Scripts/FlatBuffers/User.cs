// automatically generated, do not modify

namespace com.doodle.request
{

using System;
using FlatBuffers;

/// <summary>
/// A nested table that describes a user: a Name string and four ints, Level, Rp, Cash and Gold. The
/// ints default to -1, both when read back while absent and in the builder helpers, where 0 is the
/// default elsewhere in these tables.
/// </summary>
public sealed class User : Table {
  public User __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public string Name { get { int o = __offset(4); return o != 0 ? __string(o + bb_pos) : null; } }
  /// <summary>
  /// Returns -1 when the field is absent, so a stored -1 and a missing field look the same to a
  /// reader.
  /// </summary>
  public int Level { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)-1; } }
  public int Rp { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)-1; } }
  public int Cash { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)-1; } }
  public int Gold { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)-1; } }

  public static Offset<User> CreateUser(FlatBufferBuilder builder,
      StringOffset nameOffset = default(StringOffset),
      int level = -1,
      int rp = -1,
      int cash = -1,
      int gold = -1) {
    builder.StartObject(5);
    User.AddGold(builder, gold);
    User.AddCash(builder, cash);
    User.AddRp(builder, rp);
    User.AddLevel(builder, level);
    User.AddName(builder, nameOffset);
    return User.EndUser(builder);
  }

  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(0, nameOffset.Value, 0); }
  /// <summary>
  /// A level of -1 equals the default and is not written, while 0 differs from it and is written;
  /// so Level 0 reads back as 0, and -1 leaves the slot empty.
  /// </summary>
  public static void AddLevel(FlatBufferBuilder builder, int level) { builder.AddInt(1, level, -1); }
  public static void AddRp(FlatBufferBuilder builder, int rp) { builder.AddInt(2, rp, -1); }
  public static void AddCash(FlatBufferBuilder builder, int cash) { builder.AddInt(3, cash, -1); }
  public static void AddGold(FlatBufferBuilder builder, int gold) { builder.AddInt(4, gold, -1); }
  public static Offset<User> EndUser(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<User>(o);
  }
};


}
