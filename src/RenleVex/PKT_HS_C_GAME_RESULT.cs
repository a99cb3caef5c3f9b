/*
 * Packs a 64-bit player ID, a GameResult, an optional list of PlayerEloScoreSync entries, a scene
 * type and a flag for stream transfer. GameResult and each list entry read and write themselves
 * through their own Deserialize and Serialize calls, so their bytes sit inside this layout at
 * fixed positions. The list is written as a presence byte, followed, when the list is present, by
 * an Int32 count and the entries in order. The reader constructors mirror this exactly, and the
 * Packet and Content variants must stay identical.
 */
using System;
using System.Collections.Generic;


namespace RenleVex
{
    public struct PKT_HS_C_GAME_RESULT : TalnoLia.IPKT
    {
        public long m_playerID;
        public TypeDefine.GameResult m_result;
        public List<TypeDefine.PlayerEloScoreSync> m_eloSyncList;
        public TypeDefine.SCENE_TYPE m_nextScene;
        public bool m_leaveGroup;

        public PKT_HS_C_GAME_RESULT(ref long playerID,
            ref TypeDefine.GameResult result,
            List<TypeDefine.PlayerEloScoreSync> eloSyncList,
            ref TypeDefine.SCENE_TYPE nextScene,
            ref bool leaveGroup
        ) {
            m_playerID = playerID;
            m_result = result;
            // Only the list reference is stored, not a copy, so later changes to the caller's list
            // show up when this packet is serialized.
            m_eloSyncList = eloSyncList;
            m_nextScene = nextScene;
            m_leaveGroup = leaveGroup;
        }

        public PKT_HS_C_GAME_RESULT(ref PKT_HS_C_GAME_RESULT rv)
        {
            m_playerID = rv.m_playerID;
            m_result = rv.m_result;
            // The copy shares the same list object with rv.
            m_eloSyncList = rv.m_eloSyncList;
            m_nextScene = rv.m_nextScene;
            m_leaveGroup = rv.m_leaveGroup;
        }

        public PKT_HS_C_GAME_RESULT(ref TalnoLia.PacketReader reader)
        {
            this = new PKT_HS_C_GAME_RESULT();

			reader.Read(out m_playerID);
			// This must run after the reset above and after the player ID, because it consumes the
			// bytes that follow the ID.
			m_result.Deserialize(ref reader);
			{
				Byte o;
				reader.Read(out o);
				// Byte 0 means a list follows, and any other value yields null. An empty list
				// round-trips as empty (0, then count 0), which stays distinct from null (1).
				if (o == 0)
				{
					m_eloSyncList = new List<TypeDefine.PlayerEloScoreSync>();
					int m_eloSyncListCount = 0;
					reader.Read(out m_eloSyncListCount);
					// A count of zero or less adds nothing and leaves an empty list rather than
					// null.
					for (int i = 0; i < m_eloSyncListCount; ++i)
					{
						TypeDefine.PlayerEloScoreSync _element;
						_element = new TypeDefine.PlayerEloScoreSync();
						_element.Deserialize(ref reader);
						m_eloSyncList.Add(_element);
					}
				}
				else
				{
					m_eloSyncList = null;
				}
			}
			{
				Byte o;
				reader.Read(out o);
				m_nextScene = (TypeDefine.SCENE_TYPE)o;
			}
			reader.Read(out m_leaveGroup);
        }

        public PKT_HS_C_GAME_RESULT(ref TalnoLia.ContentReader reader)
        {
            this = new PKT_HS_C_GAME_RESULT();

			reader.Read(out m_playerID);
			m_result.Deserialize(ref reader);
			{
				Byte o;
				reader.Read(out o);
				if (o == 0)
				{
					m_eloSyncList = new List<TypeDefine.PlayerEloScoreSync>();
					int m_eloSyncListCount = 0;
					reader.Read(out m_eloSyncListCount);
					for (int i = 0; i < m_eloSyncListCount; ++i)
					{
						TypeDefine.PlayerEloScoreSync _element;
						_element = new TypeDefine.PlayerEloScoreSync();
						_element.Deserialize(ref reader);
						m_eloSyncList.Add(_element);
					}
				}
				else
				{
					m_eloSyncList = null;
				}
			}
			{
				Byte o;
				reader.Read(out o);
				m_nextScene = (TypeDefine.SCENE_TYPE)o;
			}
			reader.Read(out m_leaveGroup);
        }

        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
			writer.Write(m_playerID);
			m_result.Serialize(ref writer);
			// For example, a list of two entries writes byte 0, Int32 2, then each entry's own
			// bytes, while a null list writes only byte 1 before the scene byte.
			if (m_eloSyncList != null)
			{
				{
					Byte o = 0;
					writer.Write(o);
				}
				Int32 m_eloSyncListCount = m_eloSyncList.Count;
				writer.Write(m_eloSyncListCount);
				for (int i = 0; i < m_eloSyncListCount; ++i)
				{
					m_eloSyncList[i].Serialize(ref writer);
				}
			}
			else
			{
				{
					Byte o = 1;
					writer.Write(o);
				}
			}
			{
				Byte o = (Byte)m_nextScene;
				writer.Write(o);
			}
			writer.Write(m_leaveGroup);
        }

        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
			writer.Write(m_playerID);
			m_result.Serialize(ref writer);
			if (m_eloSyncList != null)
			{
				{
					Byte o = 0;
					writer.Write(o);
				}
				Int32 m_eloSyncListCount = m_eloSyncList.Count;
				writer.Write(m_eloSyncListCount);
				for (int i = 0; i < m_eloSyncListCount; ++i)
				{
					m_eloSyncList[i].Serialize(ref writer);
				}
			}
			else
			{
				{
					Byte o = 1;
					writer.Write(o);
				}
			}
			{
				Byte o = (Byte)m_nextScene;
				writer.Write(o);
			}
			writer.Write(m_leaveGroup);
        }
    }
}
