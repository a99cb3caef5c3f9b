/*
 * Defines the request payload structs for Firebase login, Firebase account linking, game login,
 * host login and the two close messages. Each can be built from values, copied, read from a
 * TalnoLia.PacketReader or ContentReader, and written to the matching writer. Every reader
 * constructor reads fields in exactly the order its Serialize methods write them. Enums are sized
 * differently on the wire: vendor type is cast to a byte and country code to an int, so only the
 * low 8 bits of a vendor value are sent.
 */
namespace CAG_Packet
{
	// Server Authorize
	public struct PKT_C_AG_FIREBASE_LOGIN : TalnoLia.IPKT
	{
		public int m_taskId;
		/// <summary>
		/// Sent as a single byte, unlike the int-sized enums elsewhere.
		/// </summary>
		public TypeDefine.VENDOR_TYPE m_vendorType;
		public string m_idToken;
        /// <summary>
        /// Sent as an int after the id token.
        /// </summary>
        public TypeDefine.COUNTRYCODE_CODE m_coutryCode;

		public PKT_C_AG_FIREBASE_LOGIN(ref int taskId, ref TypeDefine.VENDOR_TYPE vendorType, ref string idToken, ref TypeDefine.COUNTRYCODE_CODE coutryCode)
		{
			m_taskId	= taskId;
			m_vendorType= vendorType;
			m_idToken	= idToken;
            m_coutryCode = coutryCode;
        }
		public PKT_C_AG_FIREBASE_LOGIN(ref PKT_C_AG_FIREBASE_LOGIN rv)
		{
			m_taskId		= rv.m_taskId;
			m_vendorType	= rv.m_vendorType;
			m_idToken		= rv.m_idToken;
            m_coutryCode = rv.m_coutryCode;
        }
		/// <summary>
		/// Reads task id, vendor byte, id token, then country int, matching both Serialize methods.
		/// </summary>
		public PKT_C_AG_FIREBASE_LOGIN(ref TalnoLia.PacketReader reader)
		{
			this = new PKT_C_AG_FIREBASE_LOGIN();

			reader.Read(out m_taskId);
			// The vendor type is read as one byte and cast; the cast does no checking, so an
			// unnamed value passes through unchanged.
			byte __vendorType = 0;
			reader.Read(out __vendorType);
			m_vendorType = (TypeDefine.VENDOR_TYPE)__vendorType;
			reader.Read(out m_idToken);
            // The country code is read as a full int, so its width differs from the vendor byte
            // just before it.
            int __coutryCode = 0;
            reader.Read(out __coutryCode);
            m_coutryCode = (TypeDefine.COUNTRYCODE_CODE)__coutryCode;

        }
		public PKT_C_AG_FIREBASE_LOGIN(ref TalnoLia.ContentReader reader)
		{
			this = new PKT_C_AG_FIREBASE_LOGIN();

			reader.Read(out m_taskId);
			byte __vendorType = 0;
			reader.Read(out __vendorType);
			m_vendorType = (TypeDefine.VENDOR_TYPE)__vendorType;
			reader.Read(out m_idToken);
            int __coutryCode = 0;
            reader.Read(out __coutryCode);
            m_coutryCode = (TypeDefine.COUNTRYCODE_CODE)__coutryCode;

        }

		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			writer.Write(m_taskId);
			// In the default unchecked context, this cast drops any bits above the lowest 8, so a
			// value above 255 reaches the reader changed.
			byte __vendorType = (byte)m_vendorType;
			writer.Write(__vendorType);
			writer.Write(m_idToken);
            int __coutryCode = (int)m_coutryCode;
            writer.Write(__coutryCode);

        }
		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			writer.Write(m_taskId);
			byte __vendorType = (byte)m_vendorType;
			writer.Write(__vendorType);
			writer.Write(m_idToken);
            int __coutryCode = (int)m_coutryCode;
            writer.Write(__coutryCode);
        }

	}
    /// <summary>
    /// Same four fields, in the same wire order, as the Firebase login request above.
    /// </summary>
    public struct PKT_C_AG_LINK_FIREBASE_ACCOUNT : TalnoLia.IPKT
    {
        public int m_taskId;
        public TypeDefine.VENDOR_TYPE m_vendorType;
        public string m_idToken;
        public TypeDefine.COUNTRYCODE_CODE m_coutryCode;

        public PKT_C_AG_LINK_FIREBASE_ACCOUNT(ref int taskId, ref TypeDefine.VENDOR_TYPE vendorType, ref string idToken, ref TypeDefine.COUNTRYCODE_CODE coutryCode)
        {
            m_taskId = taskId;
            m_vendorType = vendorType;
            m_idToken = idToken;
            m_coutryCode = coutryCode;
        }
        public PKT_C_AG_LINK_FIREBASE_ACCOUNT(ref PKT_C_AG_LINK_FIREBASE_ACCOUNT rv)
        {
            m_taskId = rv.m_taskId;
            m_vendorType = rv.m_vendorType;
            m_idToken = rv.m_idToken;
            m_coutryCode = rv.m_coutryCode;
        }
        public PKT_C_AG_LINK_FIREBASE_ACCOUNT(ref TalnoLia.PacketReader reader)
        {
            // Zeroes all fields before the out reads fill them.
            this = new PKT_C_AG_LINK_FIREBASE_ACCOUNT();

            reader.Read(out m_taskId);
            byte __vendorType = 0;
            reader.Read(out __vendorType);
            m_vendorType = (TypeDefine.VENDOR_TYPE)__vendorType;
            reader.Read(out m_idToken);
            int __coutryCode = 0;
            reader.Read(out __coutryCode);
            m_coutryCode = (TypeDefine.COUNTRYCODE_CODE)__coutryCode;

        }
        public PKT_C_AG_LINK_FIREBASE_ACCOUNT(ref TalnoLia.ContentReader reader)
        {
            this = new PKT_C_AG_LINK_FIREBASE_ACCOUNT();

            reader.Read(out m_taskId);
            byte __vendorType = 0;
            reader.Read(out __vendorType);
            m_vendorType = (TypeDefine.VENDOR_TYPE)__vendorType;
            reader.Read(out m_idToken);
            int __coutryCode = 0;
            reader.Read(out __coutryCode);
            m_coutryCode = (TypeDefine.COUNTRYCODE_CODE)__coutryCode;

        }

        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            writer.Write(m_taskId);
            // The vendor type is narrowed to a byte here too, so the link request and the login
            // request encode vendor identically.
            byte __vendorType = (byte)m_vendorType;
            writer.Write(__vendorType);
            writer.Write(m_idToken);
            int __coutryCode = (int)m_coutryCode;
            writer.Write(__coutryCode);

        }
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            writer.Write(m_taskId);
            byte __vendorType = (byte)m_vendorType;
            writer.Write(__vendorType);
            writer.Write(m_idToken);
            int __coutryCode = (int)m_coutryCode;
            writer.Write(__coutryCode);
        }

    }
    // Authenticate Server
    public struct PKT_C_AG_GAME_LOGIN : TalnoLia.IPKT
	{
		public int m_taskId;
		/// <summary>
		/// The token is sent as a string right after the task id.
		/// </summary>
		public string m_gameToken;

		public PKT_C_AG_GAME_LOGIN(ref int taskId, ref string gameToken)
		{
			m_taskId	= taskId;
			m_gameToken	= gameToken;
		}
		public PKT_C_AG_GAME_LOGIN(ref PKT_C_AG_GAME_LOGIN rv)
		{
			m_taskId	= rv.m_taskId;
			m_gameToken = rv.m_gameToken;
		}
		public PKT_C_AG_GAME_LOGIN(ref TalnoLia.PacketReader reader)
		{
			this = new PKT_C_AG_GAME_LOGIN();

			reader.Read(out m_taskId);
			reader.Read(out m_gameToken);

		}
		public PKT_C_AG_GAME_LOGIN(ref TalnoLia.ContentReader reader)
		{
			this = new PKT_C_AG_GAME_LOGIN();

			reader.Read(out m_taskId);
			reader.Read(out m_gameToken);

		}

		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			writer.Write(m_taskId);
			writer.Write(m_gameToken);

		}
		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			writer.Write(m_taskId);
			writer.Write(m_gameToken);
		}
	}
	/// <summary>
	/// Empty payload: nothing is read or written.
	/// </summary>
	public struct PKT_C_AG_GAME_CLOSE : TalnoLia.IPKT
	{
		public PKT_C_AG_GAME_CLOSE(ref TalnoLia.PacketReader reader)
		{
		}
		public PKT_C_AG_GAME_CLOSE(ref TalnoLia.ContentReader reader)
		{
		}

		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
		}
		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
		}
	}
	public struct PKT_C_AG_HOST_LOGIN : TalnoLia.IPKT
	{
		public int m_taskId;
		public string m_gameToken;
		/// <summary>
		/// Nested room id that reads and writes itself. The constructor's initial default
		/// assignment lets Deserialize be called on this field.
		/// </summary>
		public TypeDefine.RoomId m_roomId;
		public bool m_viewer;
		public long m_viewerTarget;

		public PKT_C_AG_HOST_LOGIN(ref int taskId, ref string gameToken, ref TypeDefine.RoomId roomId, ref bool viewer, ref long viewerTarget)
		{
			m_taskId			= taskId;
			m_gameToken			= gameToken;
			m_roomId			= roomId;
			m_viewer			= viewer;
			m_viewerTarget		= viewerTarget;
		}
		public PKT_C_AG_HOST_LOGIN(ref PKT_C_AG_HOST_LOGIN rv)
		{
			m_taskId			= rv.m_taskId;
			m_gameToken			= rv.m_gameToken;
			m_roomId			= rv.m_roomId;
			m_viewer			= rv.m_viewer;
			m_viewerTarget		= rv.m_viewerTarget;
		}
		/// <summary>
		/// Reads task id, token, room id, viewer flag and viewer target in that order.
		/// </summary>
		public PKT_C_AG_HOST_LOGIN(ref TalnoLia.PacketReader reader)
		{
			this = new PKT_C_AG_HOST_LOGIN();

			reader.Read(out m_taskId);
			reader.Read(out m_gameToken);
			// The room id consumes its own bytes from the reader between the token and the viewer
			// flag.
			m_roomId.Deserialize(ref reader);
			reader.Read(out m_viewer);
			reader.Read(out m_viewerTarget);

		}
		public PKT_C_AG_HOST_LOGIN(ref TalnoLia.ContentReader reader)
		{
			this = new PKT_C_AG_HOST_LOGIN();

			reader.Read(out m_taskId);
			reader.Read(out m_gameToken);
			m_roomId.Deserialize(ref reader);
			reader.Read(out m_viewer);
			reader.Read(out m_viewerTarget);

		}

		/// <summary>
		/// Write order must stay task id, token, room id, viewer, target to match both reader
		/// constructors.
		/// </summary>
		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			writer.Write(m_taskId);
			writer.Write(m_gameToken);
			m_roomId.Serialize(ref writer);
			writer.Write(m_viewer);
			writer.Write(m_viewerTarget);

		}
		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			writer.Write(m_taskId);
			writer.Write(m_gameToken);
			m_roomId.Serialize(ref writer);
			writer.Write(m_viewer);
			writer.Write(m_viewerTarget);

		}
	}
	/// <summary>
	/// Empty payload, like the game-close struct.
	/// </summary>
	public struct PKT_C_AG_HOST_CLOSE : TalnoLia.IPKT
	{
		public PKT_C_AG_HOST_CLOSE(ref TalnoLia.PacketReader reader)
		{
		}
		public PKT_C_AG_HOST_CLOSE(ref TalnoLia.ContentReader reader)
		{
		}

		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
		}
		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
		}
	}
}
