// automatically generated, do not modify

namespace com.doodle.request
{

using System;
using FlatBuffers;

/// <summary>
/// A nested table of three ints, Color, Hub and Tail, in slots 0 to 2, each reading 0 when absent.
/// It has no root reader, so an instance only gets data when a parent's accessor binds it with
/// __init.
/// </summary>
public sealed class Paint : Table {
  public Paint __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// The argument 4 is slot 0's vtable entry, and each later slot adds 2; Tail's 8 is slot (8-4)/2
  /// = 2, the slot that AddTail writes.
  /// </summary>
  public int Color { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Hub { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Tail { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<Paint> CreatePaint(FlatBufferBuilder builder,
      int color = 0,
      int hub = 0,
      int tail = 0) {
    builder.StartObject(3);
    Paint.AddTail(builder, tail);
    Paint.AddHub(builder, hub);
    Paint.AddColor(builder, color);
    return Paint.EndPaint(builder);
  }

  public static void AddColor(FlatBufferBuilder builder, int color) { builder.AddInt(0, color, 0); }
  public static void AddHub(FlatBufferBuilder builder, int hub) { builder.AddInt(1, hub, 0); }
  public static void AddTail(FlatBufferBuilder builder, int tail) { builder.AddInt(2, tail, 0); }
  public static Offset<Paint> EndPaint(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<Paint>(o);
  }
};


}
