/*
 * Tells a client that a clan member's authority has changed, carrying the target player ID as a
 * 64-bit value and then the new CLAN_AUTHORITY as one byte, in that order for both readers and
 * both writers.
 */
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_GS_C_SYNC_CHANGE_CLAN_AUTHORITY : IPKT
    {
        public long										m_targetPlayerID;
        public TypeDefine.CLAN_AUTHORITY                m_changedAuthority;

        public PKT_GS_C_SYNC_CHANGE_CLAN_AUTHORITY(ref long targetPlayerID, ref TypeDefine.CLAN_AUTHORITY changedAuthority)
        {
            m_targetPlayerID = targetPlayerID;
            m_changedAuthority = changedAuthority;
        }

		public PKT_GS_C_SYNC_CHANGE_CLAN_AUTHORITY(ref PKT_GS_C_SYNC_CHANGE_CLAN_AUTHORITY rv)
		{
			m_targetPlayerID = rv.m_targetPlayerID;
			m_changedAuthority = rv.m_changedAuthority;
		}
		
		public PKT_GS_C_SYNC_CHANGE_CLAN_AUTHORITY(ref PacketReader reader)
		{
			this = new PKT_GS_C_SYNC_CHANGE_CLAN_AUTHORITY();
			
			reader.Read(out m_targetPlayerID);
			// Authority is read as a single byte, not as an Int32 like the result codes in the
			// other packets, so the reader and the writer must both use byte.
			byte _changedAuthority; reader.Read(out _changedAuthority); m_changedAuthority = (TypeDefine.CLAN_AUTHORITY)_changedAuthority;
		}
		public PKT_GS_C_SYNC_CHANGE_CLAN_AUTHORITY(ref ContentReader reader)
		{
			this = new PKT_GS_C_SYNC_CHANGE_CLAN_AUTHORITY();
			
			reader.Read(out m_targetPlayerID);
			byte _changedAuthority; reader.Read(out _changedAuthority); m_changedAuthority = (TypeDefine.CLAN_AUTHORITY)_changedAuthority;
		}

		public void Serialize(ref PacketWriter writer)
		{
			writer.Write(m_targetPlayerID);
			// The byte cast here must match the byte read in the reader constructors, or every
			// later field would be misaligned.
			byte _changedAuthority = (byte)m_changedAuthority; writer.Write(_changedAuthority);
		}
		public void Serialize(ref ContentWriter writer)
		{
			writer.Write(m_targetPlayerID);
			byte _changedAuthority = (byte)m_changedAuthority; writer.Write(_changedAuthority);
		}
	}
}
