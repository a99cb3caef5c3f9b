/*
 * Holds a received NetBuffer together with the offset where data starts within it.
 */
namespace TalnoLia
{
    public class PacketFragment
    {
        public NetBuffer m_buffer;
        public int m_offset;

        public PacketFragment(NetBuffer buffer, int offet)
        {
            m_buffer = buffer;
            m_offset = offet;
        }
    }
}
