using System.Linq;

namespace FlatBuffers
{
    /// <summary>
    /// All structs in the generated code derive from this class, and add their own accessors.
    /// </summary>
    public abstract class Struct
    {
        protected int bb_pos;
        protected ByteBuffer bb;
    }
}
