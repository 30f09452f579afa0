// Stand-in for the FlatBuffers v1.3 C# runtime over Google.FlatBuffers: the base of generated tables.
using System;

namespace FlatBuffers
{
    public abstract class Table
    {
        protected int bb_pos;
        protected ByteBuffer bb;

        Google.FlatBuffers.Table table { get { return new Google.FlatBuffers.Table(bb_pos, bb.inner); } }
        protected int __offset(int vtableOffset) { return table.__offset(vtableOffset); }
        protected int __indirect(int offset) { return table.__indirect(offset); }
        protected string __string(int offset) { return table.__string(offset); }
        protected int __vector_len(int offset) { return table.__vector_len(offset); }
        protected int __vector(int offset) { return table.__vector(offset); }
        protected ArraySegment<byte>? __vector_as_arraysegment(int offset) { return table.__vector_as_arraysegment(offset); }
    }
}
