/*
 * Answers a friend invitation with a task ID, a result code, the target player's ID and an
 * optional FriendInfo. On the wire these are an Int32 task ID, an Int32 result and an Int64 target
 * ID, then a null-marker byte followed by the FriendInfo body when it is present. The PacketReader
 * and ContentReader constructors and the PacketWriter and ContentWriter Serialize overloads all
 * repeat this layout.
 */
using System;
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_GS_C_INVITE_ANSWER_FRIEND : IPKT
    {
        public Int32								m_taskId;
        public TypeDefine.CGS_Result				m_result;
        public Int64								m_targetPlayerID;
        public TypeDefine.FriendInfo						m_friendData;
        public PKT_GS_C_INVITE_ANSWER_FRIEND(ref Int32 taskId, ref TypeDefine.CGS_Result result, ref Int64 targetPlayerID, TypeDefine.FriendInfo friendData)
        {
            m_taskId = taskId;
            m_result = result;
            m_targetPlayerID = targetPlayerID;
            // Keeps the caller's FriendInfo reference, so later changes to that object show up in
            // this packet.
            m_friendData = friendData;
        }

		public PKT_GS_C_INVITE_ANSWER_FRIEND(ref PKT_GS_C_INVITE_ANSWER_FRIEND rv)
		{
			m_taskId = rv.m_taskId;
			m_result = rv.m_result;
			m_targetPlayerID = rv.m_targetPlayerID;
			// The copy shares the same m_friendData object with rv.
			m_friendData = rv.m_friendData;
		}
		
		public PKT_GS_C_INVITE_ANSWER_FRIEND(ref PacketReader reader)
		{
			this = new PKT_GS_C_INVITE_ANSWER_FRIEND();
			
			reader.Read(out m_taskId);
			Int32 _result; reader.Read(out _result); m_result = (TypeDefine.CGS_Result)_result;
			reader.Read(out m_targetPlayerID);
			// The marker comes after the target ID; reading it any earlier would take a byte of
			// the ID instead.
			byte m_friendDataIsNull; reader.Read(out m_friendDataIsNull);
			if (m_friendDataIsNull == 0)
			{
				m_friendData = new TypeDefine.FriendInfo();
				m_friendData.Deserialize(ref reader);
			}
			else
			{
				m_friendData = null;
			}
			
			
		}
		public PKT_GS_C_INVITE_ANSWER_FRIEND(ref ContentReader reader)
		{
			this = new PKT_GS_C_INVITE_ANSWER_FRIEND();
			
			reader.Read(out m_taskId);
			Int32 _result; reader.Read(out _result); m_result = (TypeDefine.CGS_Result)_result;
			reader.Read(out m_targetPlayerID);
			byte m_friendDataIsNull; reader.Read(out m_friendDataIsNull);
			if (m_friendDataIsNull == 0)
			{
				m_friendData = new TypeDefine.FriendInfo();
				m_friendData.Deserialize(ref reader);
			}
			else
			{
				m_friendData = null;
			}
			
			
		}

		public void Serialize(ref PacketWriter writer)
		{
			writer.Write(m_taskId);
			Int32 _result = (Int32)m_result; writer.Write(_result);
			writer.Write(m_targetPlayerID);
			// Writes 0 and then the body for a present FriendInfo, or only 1 for null, which
			// matches the marker check in the reader constructors.
			if (null != m_friendData)
			{
				byte m_friendDataIsNull = 0; writer.Write(m_friendDataIsNull);
				m_friendData.Serialize(ref writer);
			}
			else
			{
				byte m_friendDataIsNull = 1; writer.Write(m_friendDataIsNull);
			}
			
		}
		public void Serialize(ref ContentWriter writer)
		{
			writer.Write(m_taskId);
			Int32 _result = (Int32)m_result; writer.Write(_result);
			writer.Write(m_targetPlayerID);
			if (null != m_friendData)
			{
				byte m_friendDataIsNull = 0; writer.Write(m_friendDataIsNull);
				m_friendData.Serialize(ref writer);
			}
			else
			{
				byte m_friendDataIsNull = 1; writer.Write(m_friendDataIsNull);
			}
			
		}
	}
}
