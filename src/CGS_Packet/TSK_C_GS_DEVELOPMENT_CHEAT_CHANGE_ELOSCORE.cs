/*
 * Sends a request carrying one ushort score under this task's id, then waits for the matching
 * reply or a timeout and reports the outcome through the optional callback. Run builds the private
 * send struct, which fills the content header and serializes the request packet. Execute turns
 * reply 20203 into a packet, logs it when a logger is set, and passes it to the handler, which
 * converts the result code and ends the task.
 */
using System;
using TalnoLia;

using CGS_Packet;

/*
cheat

*/
namespace CGS_Packet
{
	public class TSK_C_GS_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE : TransactionTask
	{
		private Action<CGS_Status_Info, PKT_GS_C_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE> m_callback;

		
		/// <summary>
		/// Kept from construction until Run, because the request packet is built only when the task
		/// is sent.
		/// </summary>
		private ushort m_score;

		
		public TSK_C_GS_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE(ushort score, Action<CGS_Status_Info, PKT_GS_C_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE> callback = null) : base(10000)
		{
			m_callback = callback;

			m_score = score;
		}

		public override void Run()
		{
			m_session.Send(new SND_C_GS_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE(this.TaskId, m_score));
		}

		public override void Timeout()
		{
			if(m_callback != null) m_callback( CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE());
		}

		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
		{
			switch (protocol)
			{
				// Only reply 20203 is parsed here; a reply numbered 20100, for example, falls to
				// the default branch, which returns ER_Progress and leaves this task waiting.
				case 20203:
					{
						PKT_GS_C_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE pkt = new PKT_GS_C_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE( ref reader );
						if( Global.PacketLogger != null ) Global.PacketLogger.Receive( m_session, protocol, m_session.ConvertProtocol( protocol ), pkt );
						return HANDLE_GS_C_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE(ref pkt);
					}
				default:
					return ETransactionResult.ER_Progress;
			}
		}

		public ETransactionResult HANDLE_GS_C_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE(ref PKT_GS_C_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE pkt)
		{
			if(m_callback != null) m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt );
			return ETransactionResult.ER_Done;
		}

		private struct SND_C_GS_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE : ISND
		{
			public PKT_C_GS_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE m_pkt;

			public SND_C_GS_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE(int taskId, ushort score)
			{
				m_pkt = new PKT_C_GS_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE(ref taskId, ref score);
			}
			
			public ushort GetProtocol()
			{
				return (ushort)PROTOCOL_C_GS.PROTOCOL_C_GS_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE_REQ;
			}

			public IPKT GetPkt()
			{
				return m_pkt;
			}

			public byte GetCipher()
			{
				return 0;
			}

			public void RPC(ref PacketWriter writer)
			{
				writer.ContentHeader.m_option = 0;
				writer.ContentHeader.m_option |= 1;
				writer.ContentHeader.m_protocol = (ushort)PROTOCOL_C_GS.PROTOCOL_C_GS_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE_REQ;

				m_pkt.Serialize(ref writer);
			}
		}

	
	}
}
