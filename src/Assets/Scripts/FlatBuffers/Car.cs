// automatically generated, do not modify

namespace com.doodle.request
{

using System;
using FlatBuffers;

/// <summary>
/// Generated FlatBuffers table for a car: the accessors read fields from the shared buffer through
/// the vtable, and CreateCar writes one.
/// </summary>
public sealed class Car : Table {
  public Car __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __offset returns 0 for a field missing from the vtable, so an unset field reads as its
  /// default: 0 for the ints, null for the string and Paint.
  /// </summary>
  public int CarID { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int License { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string LicenseText { get { int o = __offset(8); return o != 0 ? __string(o + bb_pos) : null; } }
  public int Score { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Allocates a new accessor on every read; GetPaint lets a caller reuse one.
  /// </summary>
  public Paint Paint { get { return GetPaint(new Paint()); } }
  public Paint GetPaint(Paint obj) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  /// <summary>
  /// j must be in the range 0 to UpgradeLength - 1; elements are 4 bytes apart.
  /// </summary>
  public int GetUpgrade(int j) { int o = __offset(14); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int UpgradeLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<Car> CreateCar(FlatBufferBuilder builder,
      int carID = 0,
      int license = 0,
      StringOffset licenseTextOffset = default(StringOffset),
      int score = 0,
      Offset<Paint> paintOffset = default(Offset<Paint>),
      VectorOffset upgradeOffset = default(VectorOffset)) {
    // The slot numbers passed to each Add method set the layout, not the order of these calls.
    builder.StartObject(6);
    Car.AddUpgrade(builder, upgradeOffset);
    Car.AddPaint(builder, paintOffset);
    Car.AddScore(builder, score);
    Car.AddLicenseText(builder, licenseTextOffset);
    Car.AddLicense(builder, license);
    Car.AddCarID(builder, carID);
    return Car.EndCar(builder);
  }

  /// <summary>
  /// The third argument is the default value; a value equal to it is not written, and it reads back
  /// as that same default.
  /// </summary>
  public static void AddCarID(FlatBufferBuilder builder, int carID) { builder.AddInt(0, carID, 0); }
  public static void AddLicense(FlatBufferBuilder builder, int license) { builder.AddInt(1, license, 0); }
  public static void AddLicenseText(FlatBufferBuilder builder, StringOffset licenseTextOffset) { builder.AddOffset(2, licenseTextOffset.Value, 0); }
  public static void AddScore(FlatBufferBuilder builder, int score) { builder.AddInt(3, score, 0); }
  public static void AddPaint(FlatBufferBuilder builder, Offset<Paint> paintOffset) { builder.AddOffset(4, paintOffset.Value, 0); }
  public static void AddUpgrade(FlatBufferBuilder builder, VectorOffset upgradeOffset) { builder.AddOffset(5, upgradeOffset.Value, 0); }
  /// <summary>
  /// Vectors are built from the back, so the loop adds elements from the last index down to keep
  /// their order: {3, 1, 2} reads back as 3, 1, 2. It must run before StartObject.
  /// </summary>
  public static VectorOffset CreateUpgradeVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static Offset<Car> EndCar(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<Car>(o);
  }
};


}
