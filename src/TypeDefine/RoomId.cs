/*
 * Packs a room identity into one 64-bit value in which server type, server id, thread id, room
 * index and object id each hold a fixed bit range. Getters mask and shift a range out, and setters
 * clear their range before OR-ing new bits in. Serialization to the packet and content streams
 * writes or reads the raw ulong, and equality compares it.
 */
using System;
using TalnoLia;

namespace TypeDefine
{
    [Serializable]
    public struct RoomId
    {
        // 비트 배치 (UInt64)
        // [ServerType: 59~62][ServerId: 49~58][ThreadId: 40~48][RoomIndex: 24~39][ObjectId: 0~23]

        public ulong m_id;

        /// <summary>
        /// Bit 63 lies in no mask; every setter clears only its own range, so that bit keeps
        /// whatever value it had.
        /// </summary>
        private const ulong SERVERTYPE_MASK = 0x7800000000000000;
        private const ulong SERVERID_MASK = 0x07FE000000000000;
        private const ulong THREADID_MASK = 0x0001FF0000000000;
        private const ulong ROOMIDX_MASK = 0x000000FFFF000000;
        private const ulong OBJECTID_MASK = 0x0000000000FFFFFF;

        private const byte SERVERTYPE_OFFSET = 59;
        private const byte SERVERID_OFFSET = 49;
        private const byte THREADID_OFFSET = 40;
        private const byte ROOMIDX_OFFSET = 24;

        public RoomId(ulong id)
        {
            m_id = id;
        }

        public RoomId(RoomId id)
        {
            m_id = 0;
            SetServerType(id.GetServerType());
            SetServerId(id.GetServerId());
            SetThreadId(id.GetThreadId());
            SetRoomIndex(id.GetRoomIndex());
            SetObjectId(id.GetObjectId());
            // GetObjectId and SetObjectId carry only 16 bits, so this restores bits 16 to 23 of
            // the object id from the source.
            m_id |= (id.m_id & OBJECTID_MASK);
        }

        public RoomId(ServerType serverType, short serverId, int threadId, short roomIdx, short objectId)
        {
            m_id = 0;
            SetServerType(serverType);
            SetServerId(serverId);
            SetThreadId(threadId);
            SetRoomIndex(roomIdx);
            SetObjectId(objectId);
        }

        /// <summary>
        /// Reads the whole 64-bit value in one call, in the same layout Serialize writes.
        /// </summary>
        public RoomId(ref PacketReader ar)
        {
            this = new RoomId();
            ar.Read(out m_id);
        }

        /// <summary>
        /// A non-null argument that is not a boxed RoomId makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            RoomId other = (RoomId)obj;
            return (m_id == other.m_id);
        }

        public override int GetHashCode()
        {
            // Uses the low 32 bits only, object id and the low byte of the room index, so ids
            // differing only in server or thread hash alike.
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

        public ServerType GetServerType()
        {
            // Four bits give server types 0 to 15.
            return (ServerType)(byte)((m_id & SERVERTYPE_MASK) >> SERVERTYPE_OFFSET);
        }

        public short GetServerId()
        {
            return (short)((m_id & SERVERID_MASK) >> SERVERID_OFFSET);
        }

        public int GetThreadId()
        {
            return (int)((m_id & THREADID_MASK) >> THREADID_OFFSET);
        }

        public short GetRoomIndex()
        {
            // The 16-bit field is cast to short, so stored values 0x8000 and above come back
            // negative.
            return (short)((m_id & ROOMIDX_MASK) >> ROOMIDX_OFFSET);
        }

        public short GetObjectId()
        {
            return (short)(m_id & OBJECTID_MASK);
        }

        public void SetServerType(ServerType serverType)
        {
            m_id = (m_id & 0x87FFFFFFFFFFFFFF) | ((ulong)(byte)serverType << SERVERTYPE_OFFSET);
        }

        public void SetServerId(short serverId)
        {
            // serverId is shifted without masking, so it must stay within 0 to 1023; wider or
            // negative values set bits of server type and bit 63.
            m_id = (m_id & 0xF801FFFFFFFFFFFF) | ((ulong)serverId << SERVERID_OFFSET);
        }

        public void SetThreadId(int threadId)
        {
            // threadId must stay within 0 to 511 for the same reason; larger values spill into the
            // server id bits.
            m_id = (m_id & 0xFFFE00FFFFFFFFFF) | ((ulong)threadId << THREADID_OFFSET);
        }

        public void SetRoomIndex(short roomIdx)
        {
            // The cast through ushort stops sign extension: -1 becomes 0xFFFF, filling exactly
            // bits 24 to 39, and reads back as -1.
            m_id = (m_id & 0xFFFFFF0000FFFFFF) | ((ulong)(ushort)roomIdx << ROOMIDX_OFFSET);
        }

        public void SetObjectId(short objectId)
        {
            // The ushort cast keeps a negative id out of the room index bits, and bits 16 to 23 of
            // the field are left zero.
            m_id = (m_id & 0xFFFFFFFFFF000000) | (ushort)objectId;
        }

    }
}
