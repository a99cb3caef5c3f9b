/*
 * Carries a target ID, an actor ID, an optional list of PlayScoreInfo entries and two UInt16
 * counters, and converts them to and from a stream. Each list entry reads and writes its own bytes
 * through Deserialize and Serialize, so the entries sit between the actor ID and the kill counter.
 * The optional list uses a presence byte (0 for present, 1 for null), followed by a count and the
 * entries. The reader constructors undo this in the same order for both the Packet and Content
 * stream types.
 */
using System;
using System.Collections.Generic;


namespace RenleVex
{
    public struct PKT_HS_C_SYNC_SCORE : TalnoLia.IPKT
    {
        public UInt16 m_targetID;
        public UInt16 m_actorID;
        public List<TypeDefine.PlayScoreInfo> m_getScoreList;
        public UInt16 m_kill;
        public UInt16 m_score;

        public PKT_HS_C_SYNC_SCORE(ref UInt16 targetID,
            ref UInt16 actorID,
            List<TypeDefine.PlayScoreInfo> getScoreList,
            ref UInt16 kill,
            ref UInt16 score
        ) {
            m_targetID = targetID;
            m_actorID = actorID;
            // Only the reference is stored, and the copy constructor below shares it too, so
            // copies made through it refer to the same list.
            m_getScoreList = getScoreList;
            m_kill = kill;
            m_score = score;
        }

        public PKT_HS_C_SYNC_SCORE(ref PKT_HS_C_SYNC_SCORE rv)
        {
            m_targetID = rv.m_targetID;
            m_actorID = rv.m_actorID;
            m_getScoreList = rv.m_getScoreList;
            m_kill = rv.m_kill;
            m_score = rv.m_score;
        }

        public PKT_HS_C_SYNC_SCORE(ref TalnoLia.PacketReader reader)
        {
            this = new PKT_HS_C_SYNC_SCORE();

			reader.Read(out m_targetID);
			reader.Read(out m_actorID);
			{
				Byte o;
				reader.Read(out o);
				// Any nonzero presence byte gives null, not only 1. With byte 0, an empty list is
				// rebuilt as empty rather than null.
				if (o == 0)
				{
					m_getScoreList = new List<TypeDefine.PlayScoreInfo>();
					int m_getScoreListCount = 0;
					reader.Read(out m_getScoreListCount);
					for (int i = 0; i < m_getScoreListCount; ++i)
					{
						TypeDefine.PlayScoreInfo _element;
						// Each entry starts from a fresh default before Deserialize fills it, and
						// it is then appended in stream order.
						_element = new TypeDefine.PlayScoreInfo();
						_element.Deserialize(ref reader);
						m_getScoreList.Add(_element);
					}
				}
				else
				{
					m_getScoreList = null;
				}
			}
			reader.Read(out m_kill);
			reader.Read(out m_score);
        }

        public PKT_HS_C_SYNC_SCORE(ref TalnoLia.ContentReader reader)
        {
            this = new PKT_HS_C_SYNC_SCORE();

			reader.Read(out m_targetID);
			reader.Read(out m_actorID);
			{
				Byte o;
				reader.Read(out o);
				if (o == 0)
				{
					m_getScoreList = new List<TypeDefine.PlayScoreInfo>();
					int m_getScoreListCount = 0;
					reader.Read(out m_getScoreListCount);
					for (int i = 0; i < m_getScoreListCount; ++i)
					{
						TypeDefine.PlayScoreInfo _element;
						_element = new TypeDefine.PlayScoreInfo();
						_element.Deserialize(ref reader);
						m_getScoreList.Add(_element);
					}
				}
				else
				{
					m_getScoreList = null;
				}
			}
			reader.Read(out m_kill);
			reader.Read(out m_score);
        }

        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
			writer.Write(m_targetID);
			writer.Write(m_actorID);
			if (m_getScoreList != null)
			{
				{
					Byte o = 0;
					writer.Write(o);
				}
				// For example, three entries write byte 0, Int32 3, then three entry payloads,
				// before m_kill and m_score.
				Int32 m_getScoreListCount = m_getScoreList.Count;
				writer.Write(m_getScoreListCount);
				for (int i = 0; i < m_getScoreListCount; ++i)
				{
					m_getScoreList[i].Serialize(ref writer);
				}
			}
			else
			{
				{
					Byte o = 1;
					writer.Write(o);
				}
			}
			writer.Write(m_kill);
			writer.Write(m_score);
        }

        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
			writer.Write(m_targetID);
			writer.Write(m_actorID);
			if (m_getScoreList != null)
			{
				{
					Byte o = 0;
					writer.Write(o);
				}
				Int32 m_getScoreListCount = m_getScoreList.Count;
				writer.Write(m_getScoreListCount);
				for (int i = 0; i < m_getScoreListCount; ++i)
				{
					m_getScoreList[i].Serialize(ref writer);
				}
			}
			else
			{
				{
					Byte o = 1;
					writer.Write(o);
				}
			}
			writer.Write(m_kill);
			writer.Write(m_score);
        }
    }
}
