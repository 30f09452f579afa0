// Stand-in for the FlatBuffers v1.3 C# runtime over Google.FlatBuffers: the builder.
namespace FlatBuffers
{
    public class FlatBufferBuilder
    {
        readonly Google.FlatBuffers.FlatBufferBuilder builder;

        public FlatBufferBuilder(int initialSize) { builder = new Google.FlatBuffers.FlatBufferBuilder(initialSize); }
        public void Clear() { builder.Clear(); }
        /// <summary>
        /// Each read returns a new wrapper, unlike the FlatBuffers runtime, which returns its own
        /// ByteBuffer object.
        /// </summary>
        public ByteBuffer DataBuffer { get { return new ByteBuffer(builder.DataBuffer); } }
        public void StartObject(int numfields) { builder.StartTable(numfields); }
        public int EndObject() { return builder.EndTable(); }
        public void Required(int table, int field) { builder.Required(table, field); }
        public void AddInt(int x) { builder.AddInt(x); }
        public void AddInt(int o, int x, int d) { builder.AddInt(o, x, d); }
        public void AddOffset(int off) { builder.AddOffset(off); }
        public void AddOffset(int o, int x, int d) { builder.AddOffset(o, x, d); }
        public void StartVector(int elemSize, int count, int alignment) { builder.StartVector(elemSize, count, alignment); }
        public VectorOffset EndVector() { return new VectorOffset(builder.EndVector().Value); }
        public StringOffset CreateString(string s) { return new StringOffset(builder.CreateString(s).Value); }
        public void Finish(int rootTable) { builder.Finish(rootTable); }
    }
}
