/*
 * Holds the request payload structs and their binary layout. Each struct with fields has a value
 * constructor, a copy constructor, constructors reading from a PacketReader or a ContentReader,
 * and Serialize overloads for PacketWriter and ContentWriter. The read and write sides walk the
 * fields in the same order, so any added field has to be placed identically in all four. Enum
 * fields travel as int.
 */
using TalnoLia;


namespace CAG_Packet
{
	/// <summary>
	/// Four ints in order: task id, then the agent, game and host packet versions.
	/// </summary>
	public struct PKT_C_AG_CHECK_VERSION : IPKT
	{
		public int					m_taskId;
		public int					m_agentPacketVersion;
		public int					m_gamePacketVersion;
		public int					m_hostPacketVersion;

		/// <summary>
		/// Takes every argument by ref only to copy it; the callers' variables are not changed.
		/// </summary>
		public PKT_C_AG_CHECK_VERSION(ref int taskId, ref int agentPacketVersion, ref int gamePacketVersion, ref int hostPacketVersion)
		{
			m_taskId = taskId;
			m_agentPacketVersion = agentPacketVersion;
			m_gamePacketVersion = gamePacketVersion;
			m_hostPacketVersion = hostPacketVersion;
		}

		public PKT_C_AG_CHECK_VERSION(ref PKT_C_AG_CHECK_VERSION rv)
		{
			m_taskId = rv.m_taskId;
			m_agentPacketVersion = rv.m_agentPacketVersion;
			m_gamePacketVersion = rv.m_gamePacketVersion;
			m_hostPacketVersion = rv.m_hostPacketVersion;
		}

		public PKT_C_AG_CHECK_VERSION(ref PacketReader reader)
		{
			// Each field is read in the order Serialize writes it; reading one out of order would
			// shift every later value.
			m_taskId = new int();
			reader.Read(out m_taskId);
			m_agentPacketVersion = new int();
			reader.Read(out m_agentPacketVersion);
			m_gamePacketVersion = new int();
			reader.Read(out m_gamePacketVersion);
			m_hostPacketVersion = new int();
			reader.Read(out m_hostPacketVersion);
		}

		/// <summary>
		/// Reads the same layout as the PacketReader constructor, through a ContentReader.
		/// </summary>
		public PKT_C_AG_CHECK_VERSION(ref ContentReader reader)
		{
			m_taskId = new int();
			reader.Read(out m_taskId);
			m_agentPacketVersion = new int();
			reader.Read(out m_agentPacketVersion);
			m_gamePacketVersion = new int();
			reader.Read(out m_gamePacketVersion);
			m_hostPacketVersion = new int();
			reader.Read(out m_hostPacketVersion);
		}

		public void Serialize(ref PacketWriter writer)
		{
			writer.Write(m_taskId);
			writer.Write(m_agentPacketVersion);
			writer.Write(m_gamePacketVersion);
			writer.Write(m_hostPacketVersion);
		}

		public void Serialize(ref ContentWriter writer)
		{
			writer.Write(m_taskId);
			writer.Write(m_agentPacketVersion);
			writer.Write(m_gamePacketVersion);
			writer.Write(m_hostPacketVersion);
		}
	} // PKT_C_AG_CHECK_VERSION

	/// <summary>
	/// Has no fields: both reader constructors consume nothing and both Serialize overloads write
	/// nothing, so the message is its header alone.
	/// </summary>
	public struct PKT_C_AG_KEEP_ALIVE : IPKT
	{
		public PKT_C_AG_KEEP_ALIVE(ref PacketReader reader)
		{
		}

		public PKT_C_AG_KEEP_ALIVE(ref ContentReader reader)
		{
		}

		public void Serialize(ref PacketWriter writer)
		{
		}

		public void Serialize(ref ContentWriter writer)
		{
		}
	} // PKT_C_AG_KEEP_ALIVE

	/// <summary>
	/// Layout is task id, nickname, country code as int, then access key.
	/// </summary>
	public struct PKT_C_AG_NICKNAME_LOGIN : IPKT
	{
		public int					m_taskId;
		public string				m_nickname;
		public TypeDefine.COUNTRYCODE_CODE				m_coutryCode;
		public string				m_accessKey;

		public PKT_C_AG_NICKNAME_LOGIN(ref int taskId, ref string nickname, ref TypeDefine.COUNTRYCODE_CODE coutryCode, ref string accessKey)
		{
			m_taskId = taskId;
			m_nickname = nickname;
			m_coutryCode = coutryCode;
			m_accessKey = accessKey;
		}

		/// <summary>
		/// Copies field by field; the two strings refer to the same instances as the source.
		/// </summary>
		public PKT_C_AG_NICKNAME_LOGIN(ref PKT_C_AG_NICKNAME_LOGIN rv)
		{
			m_taskId = rv.m_taskId;
			m_nickname = rv.m_nickname;
			m_coutryCode = rv.m_coutryCode;
			m_accessKey = rv.m_accessKey;
		}

		public PKT_C_AG_NICKNAME_LOGIN(ref PacketReader reader)
		{
			m_taskId = new int();
			reader.Read(out m_taskId);
			reader.Read(out m_nickname);
			// The country code arrives as a plain int and is cast directly, so any number, such as
			// 999, becomes a COUNTRYCODE_CODE value even if no member is named for it.
			int _enumVal_0;
			reader.Read(out _enumVal_0);
			m_coutryCode = (TypeDefine.COUNTRYCODE_CODE)_enumVal_0;
			reader.Read(out m_accessKey);
		}

		public PKT_C_AG_NICKNAME_LOGIN(ref ContentReader reader)
		{
			m_taskId = new int();
			reader.Read(out m_taskId);
			reader.Read(out m_nickname);
			int _enumVal_0;
			reader.Read(out _enumVal_0);
			m_coutryCode = (TypeDefine.COUNTRYCODE_CODE)_enumVal_0;
			reader.Read(out m_accessKey);
		}

		public void Serialize(ref PacketWriter writer)
		{
			writer.Write(m_taskId);
			writer.Write(m_nickname);

			// Written as int to mirror the read side, rather than through the enum's own type.
			int _enumVal_0 = (int)m_coutryCode;
			writer.Write(_enumVal_0);
			writer.Write(m_accessKey);
		}

		public void Serialize(ref ContentWriter writer)
		{
			writer.Write(m_taskId);
			writer.Write(m_nickname);

			int _enumVal_0 = (int)m_coutryCode;
			writer.Write(_enumVal_0);
			writer.Write(m_accessKey);
		}
	} // PKT_C_AG_NICKNAME_LOGIN

} // CAG_Packet
