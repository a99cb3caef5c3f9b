/*
 * Value type that identifies a session by four bit fields packed into one ulong. Each setter
 * clears its field with the inverted mask and then ORs in the shifted value, while each getter
 * masks and then shifts right, so fields can be set in any order without disturbing each other.
 * Equality compares the whole m_id. Serialization writes or reads m_id as one 8-byte value through
 * the packet or content readers and writers.
 */
namespace TalnoLia
{
    /// <summary>
    /// Packs four fields into 64 bits: server type bits 59..62, server ID 49..58, thread ID 40..48,
    /// object ID 0..39.
    /// </summary>
    public struct SessionID
    {
        public ulong    m_id;

        const ulong     SERVERTYPE_MASK     = 8646911284551352320U;
        const ulong     SERVERID_MASK       = 575897802350002176U;
        const ulong     THREADID_MASK       = 561850441793536U;
        const ulong     OBJECTID_MASK       = 1099511627775U;

        public SessionID(ulong id)
        {
            m_id = id;
        }

        public SessionID(SessionID id)
        {
            m_id = 0;
            SetServerType(id.GetServerType());
            SetServerID(id.GetServerID());
            SetThreadID(id.GetThreadID());
            SetObjectID(id.GetObjectID());
            // The fields are copied one by one, but GetObjectID returns only 32 bits, so this OR
            // restores the original's object bits above bit 31.
            m_id |= (id.m_id & OBJECTID_MASK);
        }

        public SessionID(byte serverType, short serverID, int threadID, int objectID)
        {
            m_id = 0;
            SetServerID(serverID);
            // Each setter clears only its own bits, so the call order here does not affect the
            // result.
            SetObjectID(objectID);
            SetThreadID(threadID);
            SetServerType(serverType);
        }

        public SessionID(ref PacketReader ar)
        {
            // Starts from zero before the 8 bytes are read into m_id.
            this = new SessionID();
            ar.Read(out m_id);
        }

        public static bool operator ==(SessionID a, SessionID b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            if ((object)a == null || (object)b == null)
            {
                return false;
            }

            return (a.m_id == b.m_id);
        }

        public static bool operator !=(SessionID a, SessionID b)
        {
            return !(a.m_id == b.m_id);
        }
        
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            SessionID id = (SessionID)obj;
            return (m_id == id.m_id);
        }

        public override int GetHashCode()
        {
            // Keeps only the low 32 bits, all inside the object ID field, so IDs that differ only
            // in server type, server or thread hash the same.
            return (int)m_id;
        }

        public void Serialize(ref PacketWriter ar)
        {
            ar.Write(m_id);
        }

        public void Deserialize(ref PacketReader ar)
        {
            ar.Read(out m_id);
        }

        public void Serialize(ref ContentWriter ar)
        {
            ar.Write(m_id);
        }

        public void Deserialize(ref ContentReader ar)
        {
            ar.Read(out m_id);
        }

        public byte GetServerType()
        {
            return (byte)((m_id & SERVERTYPE_MASK) >> 59);
        }

        public short GetServerID()
        {
            return (short)((m_id & SERVERID_MASK) >> 49);
        }

        public int GetThreadID()
        {
            return (int)((m_id & THREADID_MASK) >> 40);
        }

        public int GetObjectID()
        {
            return (int)(m_id & OBJECTID_MASK);
        }

        /*
         * id를 채운다.
         */
        public void SetServerType(byte serverType)
        {
            m_id &= ~SERVERTYPE_MASK;
            // Shifted to start at bit 59: server type 3, for example, sets bits 59 and 60.
            m_id |= ((ulong)serverType << 59);
        }

        public void SetServerID(short serverId)
        {
            m_id &= ~SERVERID_MASK;
            m_id |= (((ulong)serverId) << 49);
        }

        public void SetThreadID(int threadId)
        {
            m_id &= ~THREADID_MASK;
            m_id |= (((ulong)threadId) << 40);
        }

        public void SetObjectID(int objectId)
        {
            m_id &= ~OBJECTID_MASK;
            // Only 32 bits come from the int, so the top 8 bits of the 40-bit field end up
            // cleared.
            m_id |= ((uint)objectId);
        }
    }
}
