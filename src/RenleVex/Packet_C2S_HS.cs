/*
 * Builds outgoing messages. Each struct wraps one payload packet, which can be made from plain
 * values or read back from a PacketReader or ContentReader. RPC stamps the header with option 0
 * and the struct's protocol code, then has the payload serialize itself into the writer.
 * GetProtocol must return the same code that RPC writes: 30001 for the ping and 30002 for the
 * statistics.
 */
namespace RenleVex
{
	using System;
	using TalnoLia;
	
	public struct SND_C_HS_PING : ISND
	{
		public PKT_C_HS_PING m_pkt;
		
		public SND_C_HS_PING(System.Int64 value)
		{
			m_pkt = new PKT_C_HS_PING(ref value);
		}
		
		public SND_C_HS_PING(ref PacketReader reader)
		{
			m_pkt = new PKT_C_HS_PING(ref reader);
		}
		
		public SND_C_HS_PING(ref ContentReader reader)
		{
			m_pkt = new PKT_C_HS_PING(ref reader);
		}
		
		public System.UInt16 GetProtocol()
		{
			return 30001;
		}
		
		public IPKT GetPkt()
		{
			return m_pkt;
		}
		
		public System.Byte GetCipher()
		{
			return 0;
		}
		
		/// <summary>
		/// The header is filled in before the payload is serialized. The writer is passed by ref,
		/// so the payload writes into the caller's own writer.
		/// </summary>
		public void RPC(ref PacketWriter writer)
		{
			writer.ContentHeader.m_option = 0;
			writer.ContentHeader.m_protocol = 30001;
			m_pkt.Serialize(ref writer);
		}
	}
	
	public struct SND_C_HS_PING_STATISTICS : ISND
	{
		public PKT_C_HS_PING_STATISTICS m_pkt;
		
		public SND_C_HS_PING_STATISTICS(System.Int32 min, System.Int32 max, System.Single avg, System.String pingList)
		{
			m_pkt = new PKT_C_HS_PING_STATISTICS(ref min, ref max, ref avg, ref pingList);
		}
		
		public SND_C_HS_PING_STATISTICS(ref PacketReader reader)
		{
			m_pkt = new PKT_C_HS_PING_STATISTICS(ref reader);
		}
		
		public SND_C_HS_PING_STATISTICS(ref ContentReader reader)
		{
			m_pkt = new PKT_C_HS_PING_STATISTICS(ref reader);
		}
		
		public System.UInt16 GetProtocol()
		{
			return 30002;
		}
		
		public IPKT GetPkt()
		{
			return m_pkt;
		}
		
		public System.Byte GetCipher()
		{
			return 0;
		}
		
		public void RPC(ref PacketWriter writer)
		{
			writer.ContentHeader.m_option = 0;
			writer.ContentHeader.m_protocol = 30002;
			m_pkt.Serialize(ref writer);
		}
	}
	
}
