namespace FlatBuffers
{
    /// <summary>
    /// Offset class for typesafe assignments for builder.
    /// For every type in schema you will get one of these.
    /// </summary>
    public struct Offset<T> where T : class
    {
        public int Value;
        public Offset(int value) { Value = value; }
    }

    /// <summary>
    /// StringOffset class for typesafe assignments for builder.
    /// </summary>
    public struct StringOffset
    {
        public int Value;
        public StringOffset(int value) { Value = value; }
    }

    /// <summary>
    /// VectorOffset class for typesafe assignments for builder.
    /// </summary>
    public struct VectorOffset
    {
        public int Value;
        public VectorOffset(int value) { Value = value; }
    }
}
