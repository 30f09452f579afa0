// Stand-in for the FlatBuffers v1.3 C# runtime over Google.FlatBuffers: the little-endian byte buffer.
namespace FlatBuffers
{
    public class ByteBuffer
    {
        internal readonly Google.FlatBuffers.ByteBuffer inner;

        internal ByteBuffer(Google.FlatBuffers.ByteBuffer inner) { this.inner = inner; }
        public ByteBuffer(byte[] buffer) : this(new Google.FlatBuffers.ByteBuffer(buffer)) { }
        public byte[] Data { get { return inner.ToFullArray(); } }
        public int Position { get { return inner.Position; } }
        public int GetInt(int index) { return inner.GetInt(index); }
    }
}
