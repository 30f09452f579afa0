// automatically generated, do not modify

namespace com.doodle.request
{

using System;
using FlatBuffers;

/// <summary>
/// A request root table with a required Uuid string and an optional User table. Build the string
/// and the User first, then call CreateUserRequest. EndUserRequest checks only the uuid, so a
/// missing User reads back as null.
/// </summary>
public sealed class UserRequest : Table {
  public static UserRequest GetRootAsUserRequest(ByteBuffer _bb) { return GetRootAsUserRequest(_bb, new UserRequest()); }
  public static UserRequest GetRootAsUserRequest(ByteBuffer _bb, UserRequest obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public UserRequest __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public string Uuid { get { int o = __offset(4); return o != 0 ? __string(o + bb_pos) : null; } }
  public User User { get { return GetUser(new User()); } }
  /// <summary>
  /// Vtable entry 6 is slot 1, the slot that AddUser fills.
  /// </summary>
  public User GetUser(User obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<UserRequest> CreateUserRequest(FlatBufferBuilder builder,
      StringOffset uuidOffset = default(StringOffset),
      Offset<User> userOffset = default(Offset<User>)) {
    builder.StartObject(2);
    UserRequest.AddUser(builder, userOffset);
    UserRequest.AddUuid(builder, uuidOffset);
    return UserRequest.EndUserRequest(builder);
  }

  public static void AddUuid(FlatBufferBuilder builder, StringOffset uuidOffset) { builder.AddOffset(0, uuidOffset.Value, 0); }
  public static void AddUser(FlatBufferBuilder builder, Offset<User> userOffset) { builder.AddOffset(1, userOffset.Value, 0); }
  public static Offset<UserRequest> EndUserRequest(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    // Field 4 is slot 0. A table ended without it makes the library throw, while slot 1 is not
    // enforced.
    builder.Required(o, 4);  // uuid
    return new Offset<UserRequest>(o);
  }
};


}
