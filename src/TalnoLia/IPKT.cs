namespace TalnoLia
{
    /// <summary>
    /// A packet body. Each PKT_* struct writes its fields in the same order as its PacketReader and
    /// ContentReader constructors read them.
    /// </summary>
    public interface IPKT
    {
        void Serialize(ref PacketWriter writer);
        void Serialize(ref ContentWriter writer);
    }
}
