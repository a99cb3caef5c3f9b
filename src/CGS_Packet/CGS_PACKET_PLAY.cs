/*
 * Defines value-type packets, each pairing public fields with two reader constructors and two
 * Serialize overloads, one set for PacketReader/PacketWriter and one for
 * ContentReader/ContentWriter. A sender fills the fields through the field constructor or by
 * copying another packet, then calls Serialize to append them in a fixed order. A receiver builds
 * the struct from a reader that consumes the same fields in the same order. That field order is
 * the wire contract, and the Packet and Content paths are written identically. Every packet except
 * the chat packet and the empty friend-list request leads with an int m_taskId. Enums travel as
 * plain integers, and the replay packet frames its optional byte list with a null flag and a
 * count.
 */
using System;
using System.Collections.Generic;
using TalnoLia;

namespace CGS_Packet
{
    // 지도자 탈출
    public struct PKT_C_GS_ESCAPE_GAME : IPKT
    {
        /// <summary>
        /// The only payload field, so the body is one int value written by Write(int) and read back
        /// by the int Read overload.
        /// </summary>
        public int m_taskId;

        /// <summary>
        /// Field constructor; the ref argument is only read, so the caller's variable is left as it
        /// was.
        /// </summary>
        public PKT_C_GS_ESCAPE_GAME(ref int taskId)
        {
            m_taskId = taskId;
        }

        /// <summary>
        /// Copy constructor that assigns each field from rv; a field added to the struct later must
        /// be copied here too, or the copy keeps that field at its default.
        /// </summary>
        public PKT_C_GS_ESCAPE_GAME(ref PKT_C_GS_ESCAPE_GAME rv)
        {
            m_taskId = rv.m_taskId;
        }

        public PKT_C_GS_ESCAPE_GAME(ref PacketReader reader)
        {
            // Resets every field to its default before the reads assign them one by one, which
            // also meets the struct-constructor rule that all fields be assigned before it
            // returns.
            this = new PKT_C_GS_ESCAPE_GAME();
            // Reads the fields in the order Serialize writes them; each reader constructor has to
            // stay in step with its matching Serialize overload.
            reader.Read(out m_taskId);
        }

        public PKT_C_GS_ESCAPE_GAME(ref ContentReader reader)
        {
            this = new PKT_C_GS_ESCAPE_GAME();
            reader.Read(out m_taskId);
        }

        public void Serialize(ref PacketWriter writer)
        {
            // Writes the fields in declaration order; any change here needs the same change in
            // both reader constructors, or the receiver misreads every field after the change.
            writer.Write(m_taskId);
        }

        public void Serialize(ref ContentWriter writer)
        {
            // ContentWriter twin of the PacketWriter overload above, kept identical field for
            // field.
            writer.Write(m_taskId);
        }
    }


    // 친구 추천 목록
    public struct PKT_C_GS_RECOMMAND_FRIEND_LIST : IPKT
    {
        /// <summary>
        /// The struct has no fields, so there is no field or copy constructor; the reader
        /// constructors consume nothing, and the default value is the whole packet.
        /// </summary>
        public PKT_C_GS_RECOMMAND_FRIEND_LIST(ref PacketReader reader)
        {
        }

        public PKT_C_GS_RECOMMAND_FRIEND_LIST(ref ContentReader reader)
        {
        }

        /// <summary>
        /// Writes nothing, and the reader constructors leave the reader untouched, so both sides
        /// agree on an empty body.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
        }

        public void Serialize(ref ContentWriter writer)
        {
        }
    }


    // 친구 정보 조회
    public struct PKT_C_GS_GET_FRIEND_INFO : IPKT
    {
        public int m_taskId;
        /// <summary>
        /// Written after the task id through the bool Write overload and read back through the bool
        /// Read overload, so both sides use one encoding.
        /// </summary>
        public bool m_refresh;

        public PKT_C_GS_GET_FRIEND_INFO(ref int taskId, ref bool refresh)
        {
            m_taskId = taskId;
            m_refresh = refresh;
        }

        public PKT_C_GS_GET_FRIEND_INFO(ref PKT_C_GS_GET_FRIEND_INFO rv)
        {
            m_taskId = rv.m_taskId;
            m_refresh = rv.m_refresh;
        }

        public PKT_C_GS_GET_FRIEND_INFO(ref PacketReader reader)
        {
            this = new PKT_C_GS_GET_FRIEND_INFO();
            // Task id first, then the refresh flag, mirroring the write order in Serialize.
            reader.Read(out m_taskId);
            reader.Read(out m_refresh);
        }

        public PKT_C_GS_GET_FRIEND_INFO(ref ContentReader reader)
        {
            this = new PKT_C_GS_GET_FRIEND_INFO();
            reader.Read(out m_taskId);
            reader.Read(out m_refresh);
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_refresh);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_refresh);
        }
    }

    // 친구 초대
    public struct PKT_C_GS_INVITE_FRIEND : IPKT
    {
        public int m_taskId;
        /// <summary>
        /// Read and written as a long; narrowing it to int on one side only would misalign
        /// everything read after it.
        /// </summary>
        public long m_targetID;

        public PKT_C_GS_INVITE_FRIEND(ref int taskId, ref long targetID)
        {
            m_taskId = taskId;
            m_targetID = targetID;
        }

        public PKT_C_GS_INVITE_FRIEND(ref PKT_C_GS_INVITE_FRIEND rv)
        {
            m_taskId = rv.m_taskId;
            m_targetID = rv.m_targetID;
        }

        public PKT_C_GS_INVITE_FRIEND(ref PacketReader reader)
        {
            this = new PKT_C_GS_INVITE_FRIEND();
            // Int then long; reordering these two reads without reordering the writes would mix
            // the task id into the target id.
            reader.Read(out m_taskId);
            reader.Read(out m_targetID);
        }

        public PKT_C_GS_INVITE_FRIEND(ref ContentReader reader)
        {
            this = new PKT_C_GS_INVITE_FRIEND();
            reader.Read(out m_taskId);
            reader.Read(out m_targetID);
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_targetID);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_targetID);
        }
    }


    // 친구 초대 응답
    public struct PKT_C_GS_INVITE_ANSWER_FRIEND : IPKT
    {
        public int m_taskId;
        public long m_targetID;
        /// <summary>
        /// Comes last in the body, after the long target id.
        /// </summary>
        public bool m_accept;

        public PKT_C_GS_INVITE_ANSWER_FRIEND(ref int taskId, ref long targetID, ref bool accept)
        {
            m_taskId = taskId;
            m_targetID = targetID;
            m_accept = accept;
        }

        public PKT_C_GS_INVITE_ANSWER_FRIEND(ref PKT_C_GS_INVITE_ANSWER_FRIEND rv)
        {
            m_taskId = rv.m_taskId;
            m_targetID = rv.m_targetID;
            m_accept = rv.m_accept;
        }

        public PKT_C_GS_INVITE_ANSWER_FRIEND(ref PacketReader reader)
        {
            this = new PKT_C_GS_INVITE_ANSWER_FRIEND();
            // The three reads match the three writes in Serialize: int, long, bool.
            reader.Read(out m_taskId);
            reader.Read(out m_targetID);
            reader.Read(out m_accept);
        }

        public PKT_C_GS_INVITE_ANSWER_FRIEND(ref ContentReader reader)
        {
            this = new PKT_C_GS_INVITE_ANSWER_FRIEND();
            reader.Read(out m_taskId);
            reader.Read(out m_targetID);
            reader.Read(out m_accept);
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_targetID);
            writer.Write(m_accept);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_targetID);
            writer.Write(m_accept);
        }
    }


    // 친구 절교
    public struct PKT_C_GS_CLOSE_FRIEND : IPKT
    {
        /// <summary>
        /// Same field layout as PKT_C_GS_INVITE_FRIEND, an int then a long, so nothing in these
        /// fields tells the two packets apart.
        /// </summary>
        public int m_taskId;
        public long m_targetID;

        public PKT_C_GS_CLOSE_FRIEND(ref int taskId, ref long targetID)
        {
            m_taskId = taskId;
            m_targetID = targetID;
        }

        public PKT_C_GS_CLOSE_FRIEND(ref PKT_C_GS_CLOSE_FRIEND rv)
        {
            m_taskId = rv.m_taskId;
            m_targetID = rv.m_targetID;
        }

        public PKT_C_GS_CLOSE_FRIEND(ref PacketReader reader)
        {
            this = new PKT_C_GS_CLOSE_FRIEND();
            reader.Read(out m_taskId);
            reader.Read(out m_targetID);
        }

        public PKT_C_GS_CLOSE_FRIEND(ref ContentReader reader)
        {
            this = new PKT_C_GS_CLOSE_FRIEND();
            reader.Read(out m_taskId);
            reader.Read(out m_targetID);
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_targetID);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_targetID);
        }
    }


    // 클랜 설정 변경
    public struct PKT_C_GS_UPDATE_CLAN_CONFIG : IPKT
    {
        public int m_taskId;
        public bool m_publicState;
        /// <summary>
        /// The three shorts that follow are read and written through the 16-bit overloads, in the
        /// order max members, required score, mark index.
        /// </summary>
        public short m_maxClanMember;
        public short m_requireScore;
        public short m_markIndex;
        /// <summary>
        /// Held as an enum but carried as an int, with a cast on each side.
        /// </summary>
        public TypeDefine.COUNTRYCODE_CODE m_countryCode;

        /// <summary>
        /// Takes all six settings by ref and stores them in declaration order without checking
        /// ranges.
        /// </summary>
        public PKT_C_GS_UPDATE_CLAN_CONFIG(ref int taskId, ref bool publicState, ref short maxClanMember,
            ref short requireScore, ref short markIndex, ref TypeDefine.COUNTRYCODE_CODE countryCode)
        {
            m_taskId = taskId;
            m_publicState = publicState;
            m_maxClanMember = maxClanMember;
            m_requireScore = requireScore;
            m_markIndex = markIndex;
            m_countryCode = countryCode;
        }

        public PKT_C_GS_UPDATE_CLAN_CONFIG(ref PKT_C_GS_UPDATE_CLAN_CONFIG rv)
        {
            m_taskId = rv.m_taskId;
            m_publicState = rv.m_publicState;
            m_maxClanMember = rv.m_maxClanMember;
            m_requireScore = rv.m_requireScore;
            m_markIndex = rv.m_markIndex;
            m_countryCode = rv.m_countryCode;
        }

        public PKT_C_GS_UPDATE_CLAN_CONFIG(ref PacketReader reader)
        {
            this = new PKT_C_GS_UPDATE_CLAN_CONFIG();
            reader.Read(out m_taskId);
            reader.Read(out m_publicState);
            reader.Read(out m_maxClanMember);
            reader.Read(out m_requireScore);
            reader.Read(out m_markIndex);

            // The country code is read into an int and then cast; the cast does not check that the
            // number names a defined member, so an unknown code is stored as is.
            int _countryCode;
            reader.Read(out _countryCode);
            m_countryCode = (TypeDefine.COUNTRYCODE_CODE)_countryCode;
        }

        public PKT_C_GS_UPDATE_CLAN_CONFIG(ref ContentReader reader)
        {
            this = new PKT_C_GS_UPDATE_CLAN_CONFIG();
            reader.Read(out m_taskId);
            reader.Read(out m_publicState);
            reader.Read(out m_maxClanMember);
            reader.Read(out m_requireScore);
            reader.Read(out m_markIndex);

            int _countryCode;
            reader.Read(out _countryCode);
            m_countryCode = (TypeDefine.COUNTRYCODE_CODE)_countryCode;
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_publicState);
            writer.Write(m_maxClanMember);
            writer.Write(m_requireScore);
            writer.Write(m_markIndex);

            // Casting to int selects Write(int), matching the int the reader constructors read; a
            // member with value 5 goes out as the int 5 and comes back as the same member.
            int _countryCode = (int)m_countryCode;
            writer.Write(_countryCode);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_publicState);
            writer.Write(m_maxClanMember);
            writer.Write(m_requireScore);
            writer.Write(m_markIndex);

            // Same int cast as the PacketWriter path, so the two writers produce the same layout.
            int _countryCode = (int)m_countryCode;
            writer.Write(_countryCode);
        }
    }


    // 클랜전 오픈
    public struct PKT_C_GS_CREATE_PUBLIC_GROUP : IPKT
    {
        /// <summary>
        /// Only the task id; this body has the same one-int layout as the close packet below.
        /// </summary>
        public int m_taskId;

        public PKT_C_GS_CREATE_PUBLIC_GROUP(ref int taskId)
        {
            m_taskId = taskId;
        }

        public PKT_C_GS_CREATE_PUBLIC_GROUP(ref PKT_C_GS_CREATE_PUBLIC_GROUP rv)
        {
            m_taskId = rv.m_taskId;
        }

        public PKT_C_GS_CREATE_PUBLIC_GROUP(ref PacketReader reader)
        {
            this = new PKT_C_GS_CREATE_PUBLIC_GROUP();
            reader.Read(out m_taskId);
        }

        public PKT_C_GS_CREATE_PUBLIC_GROUP(ref ContentReader reader)
        {
            this = new PKT_C_GS_CREATE_PUBLIC_GROUP();
            reader.Read(out m_taskId);
        }

        public void Serialize(ref PacketWriter writer)
        {
            // One int, read back by the single int read in the reader constructors.
            writer.Write(m_taskId);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
        }
    }


    // 클랜전 종료
    public struct PKT_C_GS_CLOSE_PUBLIC_GROUP : IPKT
    {
        /// <summary>
        /// Single int body, the same layout as the open packet above.
        /// </summary>
        public int m_taskId;

        public PKT_C_GS_CLOSE_PUBLIC_GROUP(ref int taskId)
        {
            m_taskId = taskId;
        }

        public PKT_C_GS_CLOSE_PUBLIC_GROUP(ref PKT_C_GS_CLOSE_PUBLIC_GROUP rv)
        {
            m_taskId = rv.m_taskId;
        }

        public PKT_C_GS_CLOSE_PUBLIC_GROUP(ref PacketReader reader)
        {
            this = new PKT_C_GS_CLOSE_PUBLIC_GROUP();
            reader.Read(out m_taskId);
        }

        public PKT_C_GS_CLOSE_PUBLIC_GROUP(ref ContentReader reader)
        {
            this = new PKT_C_GS_CLOSE_PUBLIC_GROUP();
            reader.Read(out m_taskId);
        }

        public void Serialize(ref PacketWriter writer)
        {
            // Writes the task id and nothing else.
            writer.Write(m_taskId);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
        }
    }


    // 클랜 초대
    public struct PKT_C_GS_INVITE_CLAN : IPKT
    {
        public int m_taskId;
        /// <summary>
        /// A long player id follows the int task id.
        /// </summary>
        public long m_playerID;

        public PKT_C_GS_INVITE_CLAN(ref int taskId, ref long playerID)
        {
            m_taskId = taskId;
            m_playerID = playerID;
        }

        public PKT_C_GS_INVITE_CLAN(ref PKT_C_GS_INVITE_CLAN rv)
        {
            m_taskId = rv.m_taskId;
            m_playerID = rv.m_playerID;
        }

        public PKT_C_GS_INVITE_CLAN(ref PacketReader reader)
        {
            this = new PKT_C_GS_INVITE_CLAN();
            reader.Read(out m_taskId);
            reader.Read(out m_playerID);
        }

        public PKT_C_GS_INVITE_CLAN(ref ContentReader reader)
        {
            this = new PKT_C_GS_INVITE_CLAN();
            reader.Read(out m_taskId);
            reader.Read(out m_playerID);
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            // Int then long, the order the reader constructors read.
            writer.Write(m_playerID);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_playerID);
        }
    }


    // 클랜 초대 목록
    public struct PKT_C_GS_GET_INVITE_CLAN_LIST : IPKT
    {
        /// <summary>
        /// Only the task id.
        /// </summary>
        public int m_taskId;

        public PKT_C_GS_GET_INVITE_CLAN_LIST(ref int taskId)
        {
            m_taskId = taskId;
        }

        public PKT_C_GS_GET_INVITE_CLAN_LIST(ref PKT_C_GS_GET_INVITE_CLAN_LIST rv)
        {
            m_taskId = rv.m_taskId;
        }

        public PKT_C_GS_GET_INVITE_CLAN_LIST(ref PacketReader reader)
        {
            this = new PKT_C_GS_GET_INVITE_CLAN_LIST();
            reader.Read(out m_taskId);
        }

        public PKT_C_GS_GET_INVITE_CLAN_LIST(ref ContentReader reader)
        {
            this = new PKT_C_GS_GET_INVITE_CLAN_LIST();
            reader.Read(out m_taskId);
        }

        public void Serialize(ref PacketWriter writer)
        {
            // One int, matching the single read above.
            writer.Write(m_taskId);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
        }
    }


    // 채팅
    public struct PKT_C_GS_CHAT : IPKT
    {
        /// <summary>
        /// This packet has no task id, so its body starts with the chat type.
        /// </summary>
        public TypeDefine.CHAT_TYPE m_type;
        public string m_name;
        public string m_chatMessage;

        /// <summary>
        /// Stores the two string references as given; nothing is trimmed or checked here.
        /// </summary>
        public PKT_C_GS_CHAT(ref TypeDefine.CHAT_TYPE type, ref string name, ref string chatMessage)
        {
            m_type = type;
            m_name = name;
            m_chatMessage = chatMessage;
        }

        /// <summary>
        /// The copy shares the same string references as rv.
        /// </summary>
        public PKT_C_GS_CHAT(ref PKT_C_GS_CHAT rv)
        {
            m_type = rv.m_type;
            m_name = rv.m_name;
            m_chatMessage = rv.m_chatMessage;
        }

        public PKT_C_GS_CHAT(ref PacketReader reader)
        {
            this = new PKT_C_GS_CHAT();

            // The type travels as one byte: it is read as a byte and cast to the enum, so only
            // enum values from 0 to 255 survive the round trip unchanged.
            byte _type;
            reader.Read(out _type);
            m_type = (TypeDefine.CHAT_TYPE)_type;
            // Name first, then message, both through the string Read overload, matching the write
            // order below.
            reader.Read(out m_name);
            reader.Read(out m_chatMessage);
        }

        public PKT_C_GS_CHAT(ref ContentReader reader)
        {
            this = new PKT_C_GS_CHAT();

            byte _type;
            reader.Read(out _type);
            m_type = (TypeDefine.CHAT_TYPE)_type;
            reader.Read(out m_name);
            reader.Read(out m_chatMessage);
        }

        public void Serialize(ref PacketWriter writer)
        {
            // The cast to byte keeps only the low eight bits of the enum value, matching the one
            // byte the reader constructors read; value 3 goes out as the byte 3.
            byte _type = (byte)m_type;
            writer.Write(_type);
            // Both strings are passed straight to the string Write overload, name before message.
            writer.Write(m_name);
			writer.Write(m_chatMessage);
        }

        public void Serialize(ref ContentWriter writer)
        {
            byte _type = (byte)m_type;
            writer.Write(_type);
            writer.Write(m_name);
			writer.Write(m_chatMessage);
        }
    }


    // 상대 클랜원 정보 가져오기
    public struct PKT_C_GS_GET_TARGET_CLAN_MEMBER : IPKT
    {
        public int m_taskId;
        /// <summary>
        /// Clan to look up, carried as a long after the task id.
        /// </summary>
        public long m_clanID;

        public PKT_C_GS_GET_TARGET_CLAN_MEMBER(ref int taskId, ref long clanID)
        {
            m_taskId = taskId;
            m_clanID = clanID;
        }

        public PKT_C_GS_GET_TARGET_CLAN_MEMBER(ref PKT_C_GS_GET_TARGET_CLAN_MEMBER rv)
        {
            m_taskId = rv.m_taskId;
            m_clanID = rv.m_clanID;
        }

        public PKT_C_GS_GET_TARGET_CLAN_MEMBER(ref PacketReader reader)
        {
            this = new PKT_C_GS_GET_TARGET_CLAN_MEMBER();
            reader.Read(out m_taskId);
            reader.Read(out m_clanID);
        }

        public PKT_C_GS_GET_TARGET_CLAN_MEMBER(ref ContentReader reader)
        {
            this = new PKT_C_GS_GET_TARGET_CLAN_MEMBER();
            reader.Read(out m_taskId);
            reader.Read(out m_clanID);
        }

        public void Serialize(ref PacketWriter writer)
        {
            // Int then long, mirroring the reads.
            writer.Write(m_taskId);
            writer.Write(m_clanID);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_clanID);
        }
    }


    // 시즌 보상 받기
    public struct PKT_C_GS_GET_SEASON_REWARD : IPKT
    {
        /// <summary>
        /// Only the task id.
        /// </summary>
        public int m_taskId;

        public PKT_C_GS_GET_SEASON_REWARD(ref int taskId)
        {
            m_taskId = taskId;
        }

        public PKT_C_GS_GET_SEASON_REWARD(ref PKT_C_GS_GET_SEASON_REWARD rv)
        {
            m_taskId = rv.m_taskId;
        }

        public PKT_C_GS_GET_SEASON_REWARD(ref PacketReader reader)
        {
            this = new PKT_C_GS_GET_SEASON_REWARD();
            reader.Read(out m_taskId);
        }

        public PKT_C_GS_GET_SEASON_REWARD(ref ContentReader reader)
        {
            this = new PKT_C_GS_GET_SEASON_REWARD();
            reader.Read(out m_taskId);
        }

        public void Serialize(ref PacketWriter writer)
        {
            // One int, read back by the single int read above.
            writer.Write(m_taskId);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
        }
    }


    // 프로필 아이콘 변경
    public struct PKT_C_GS_CHANGE_PROFILE_ICON : IPKT
    {
        public int m_taskId;
        /// <summary>
        /// Int16 is the same type as short, so it uses the 16-bit Write and Read overloads.
        /// </summary>
        public Int16 m_profileIcon;

        public PKT_C_GS_CHANGE_PROFILE_ICON(ref int taskId, ref Int16 profileIcon)
        {
            m_taskId = taskId;
            m_profileIcon = profileIcon;
        }

        public PKT_C_GS_CHANGE_PROFILE_ICON(ref PKT_C_GS_CHANGE_PROFILE_ICON rv)
        {
            m_taskId = rv.m_taskId;
            m_profileIcon = rv.m_profileIcon;
        }

        public PKT_C_GS_CHANGE_PROFILE_ICON(ref PacketReader reader)
        {
            this = new PKT_C_GS_CHANGE_PROFILE_ICON();

            reader.Read(out m_taskId);
            reader.Read(out m_profileIcon);
        }

        public PKT_C_GS_CHANGE_PROFILE_ICON(ref ContentReader reader)
        {
            this = new PKT_C_GS_CHANGE_PROFILE_ICON();

            reader.Read(out m_taskId);
            reader.Read(out m_profileIcon);
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            // Task id, then the 16-bit icon value.
            writer.Write(m_profileIcon);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_profileIcon);
        }
    }


    // 게임 시청하기 요청
    public struct PKT_C_GS_GET_VIEW_SERVER_INFO : IPKT
    {
        public int m_taskId;
        /// <summary>
        /// Composite id that reads and writes itself; its fields sit inline between the task id and
        /// the target player id.
        /// </summary>
        public TypeDefine.RoomId m_roomId;
        public long m_targetPlayerID;

        public PKT_C_GS_GET_VIEW_SERVER_INFO(ref int taskId, ref TypeDefine.RoomId roomId, ref long targetPlayerID)
        {
            m_taskId = taskId;
            m_roomId = roomId;
            m_targetPlayerID = targetPlayerID;
        }

        public PKT_C_GS_GET_VIEW_SERVER_INFO(ref PKT_C_GS_GET_VIEW_SERVER_INFO rv)
        {
            m_taskId = rv.m_taskId;
            m_roomId = rv.m_roomId;
            m_targetPlayerID = rv.m_targetPlayerID;
        }

        public PKT_C_GS_GET_VIEW_SERVER_INFO(ref PacketReader reader)
        {
            this = new PKT_C_GS_GET_VIEW_SERVER_INFO();

            reader.Read(out m_taskId);
            // Deserialize is called on the field itself, so the values land in this packet's
            // m_roomId, and it reads from the current reader position, so the target id is read
            // only after all of the room id's fields.
            m_roomId.Deserialize(ref reader);
            reader.Read(out m_targetPlayerID);
        }

        public PKT_C_GS_GET_VIEW_SERVER_INFO(ref ContentReader reader)
        {
            this = new PKT_C_GS_GET_VIEW_SERVER_INFO();

            reader.Read(out m_taskId);
            m_roomId.Deserialize(ref reader);
            reader.Read(out m_targetPlayerID);
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            // The room id writes its own fields here; their order must match what Deserialize
            // reads, or m_targetPlayerID is read from the wrong bytes.
            m_roomId.Serialize(ref writer);
            writer.Write(m_targetPlayerID);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            m_roomId.Serialize(ref writer);
            writer.Write(m_targetPlayerID);
        }
    }


    // 리플레이 목록
    public struct PKT_C_GS_GET_REPLAY_LIST : IPKT
    {
        public int m_taskId;
        /// <summary>
        /// A long player id after the task id.
        /// </summary>
        public long m_playerID;

        public PKT_C_GS_GET_REPLAY_LIST(ref int taskId, ref long playerID)
        {
            m_taskId = taskId;
            m_playerID = playerID;
        }

        public PKT_C_GS_GET_REPLAY_LIST(ref PKT_C_GS_GET_REPLAY_LIST rv)
        {
            m_taskId = rv.m_taskId;
            m_playerID = rv.m_playerID;
        }

        public PKT_C_GS_GET_REPLAY_LIST(ref PacketReader reader)
        {
            this = new PKT_C_GS_GET_REPLAY_LIST();

            reader.Read(out m_taskId);
            reader.Read(out m_playerID);
        }

        public PKT_C_GS_GET_REPLAY_LIST(ref ContentReader reader)
        {
            this = new PKT_C_GS_GET_REPLAY_LIST();

            reader.Read(out m_taskId);
            reader.Read(out m_playerID);
        }

        public void Serialize(ref PacketWriter writer)
        {
            // Int then long, as the reader constructors expect.
            writer.Write(m_taskId);
            writer.Write(m_playerID);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_playerID);
        }
    }


    // 리플레이 데이터 저장하기
    public struct PKT_C_GS_SAVE_REPLAY_DATA : IPKT
    {
        public int m_taskId;
        /// <summary>
        /// Optional raw replay bytes; null and an empty list are encoded differently (flag 1,
        /// versus flag 0 with count 0), and each decodes back to the same state.
        /// </summary>
        public List<byte> m_binary;
        /// <summary>
        /// Written after the byte block, so its position depends on the flag and count that come
        /// before it.
        /// </summary>
        public TypeDefine.ReplayInfo m_info;

        /// <summary>
        /// binary is taken without ref and stored by reference, so later changes to the caller's
        /// list show up in this packet.
        /// </summary>
        public PKT_C_GS_SAVE_REPLAY_DATA(ref int taskId, List<byte> binary, ref TypeDefine.ReplayInfo info)
        {
            m_taskId = taskId;
            m_binary = binary;
            m_info = info;
        }

        public PKT_C_GS_SAVE_REPLAY_DATA(ref PKT_C_GS_SAVE_REPLAY_DATA rv)
        {
            m_taskId = rv.m_taskId;
            // Copies the list reference, not its items; both packets then point at the same
            // List<byte>.
            m_binary = rv.m_binary;
            m_info = rv.m_info;
        }

        public PKT_C_GS_SAVE_REPLAY_DATA(ref PacketReader reader)
        {
            this = new PKT_C_GS_SAVE_REPLAY_DATA();

            reader.Read(out m_taskId);

            // A one-byte flag comes first: 0 means a list follows, and any other value leaves
            // m_binary null and moves straight on to m_info.
            byte _isNull;
            reader.Read(out _isNull);
            if (_isNull == (byte)0)  // 공백이 아닌 경우
            {
                m_binary = new List<byte>();
                // Count first, then that many single bytes; a count of zero or less skips the loop
                // and yields an empty list, not null.
                int _binaryCount = 0;
                reader.Read(out _binaryCount);
                for (int i = 0; i < _binaryCount; ++i)
                {
                    byte _binaryInfo;
                    reader.Read(out _binaryInfo);
                    m_binary.Add(_binaryInfo);
                }
            }
            else
            {
                m_binary = null;
            }

            // Read after the byte block in both branches, so a wrong flag or count moves m_info
            // onto the wrong bytes.
            m_info.Deserialize(ref reader);
        }

        public PKT_C_GS_SAVE_REPLAY_DATA(ref ContentReader reader)
        {
            this = new PKT_C_GS_SAVE_REPLAY_DATA();

            reader.Read(out m_taskId);

            // Same flag-count-bytes layout as the PacketReader constructor above.
            byte _isNull;
            reader.Read(out _isNull);
            if (_isNull == (byte)0)  // 공백이 아닌 경우
            {
                m_binary = new List<byte>();
                int _binaryCount = 0;
                reader.Read(out _binaryCount);
                for (int i = 0; i < _binaryCount; ++i)
                {
                    byte _binaryInfo;
                    reader.Read(out _binaryInfo);
                    m_binary.Add(_binaryInfo);
                }
            }
            else
            {
                m_binary = null;
            }

            m_info.Deserialize(ref reader);
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);

            // A list holding 3 bytes writes flag 0, count 3, the three bytes, then m_info; a null
            // list writes only flag 1 before m_info.
            if (m_binary != null)  // 공백이 아닌 경우
            {
                byte _isNull = 0;
                writer.Write(_isNull);

                int _binaryCount = m_binary.Count;
                writer.Write(_binaryCount);
                // Each byte goes out through its own Write call, matching the per-byte Read loop
                // on the receiving side.
                for (int i = 0; i < _binaryCount; ++i)
                {
                    writer.Write(m_binary[i]);
                }
            }
            else
            {
                byte _isNull = 1;
                writer.Write(_isNull);
            }

            // m_info is written last in both branches, matching where the reader constructors read
            // it.
            m_info.Serialize(ref writer);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);

            // Mirrors the PacketWriter branch exactly, including flag 0 for present and flag 1 for
            // null.
            if (m_binary != null)  // 공백이 아닌 경우
            {
                byte _isNull = 0;
                writer.Write(_isNull);

                int _binaryCount = m_binary.Count;
                writer.Write(_binaryCount);
                for (int i = 0; i < _binaryCount; ++i)
                {
                    writer.Write(m_binary[i]);
                }
            }
            else
            {
                byte _isNull = 1;
                writer.Write(_isNull);
            }

            m_info.Serialize(ref writer);
        }
    }


    // 리플레이 자동 저장
    public struct PKT_C_GS_CHANGE_REPLAY_AUTO_SAVE : IPKT
    {
        public int m_taskId;
        /// <summary>
        /// A bool after the task id.
        /// </summary>
        public bool m_autoSave;

        public PKT_C_GS_CHANGE_REPLAY_AUTO_SAVE(ref int taskId, ref bool autoSave)
        {
            m_taskId = taskId;
            m_autoSave = autoSave;
        }

        public PKT_C_GS_CHANGE_REPLAY_AUTO_SAVE(ref PKT_C_GS_CHANGE_REPLAY_AUTO_SAVE rv)
        {
            m_taskId = rv.m_taskId;
            m_autoSave = rv.m_autoSave;
        }

        public PKT_C_GS_CHANGE_REPLAY_AUTO_SAVE(ref PacketReader reader)
        {
            this = new PKT_C_GS_CHANGE_REPLAY_AUTO_SAVE();

            reader.Read(out m_taskId);
            reader.Read(out m_autoSave);
        }

        public PKT_C_GS_CHANGE_REPLAY_AUTO_SAVE(ref ContentReader reader)
        {
            this = new PKT_C_GS_CHANGE_REPLAY_AUTO_SAVE();

            reader.Read(out m_taskId);
            reader.Read(out m_autoSave);
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            // Task id then flag, as read above.
            writer.Write(m_autoSave);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_autoSave);
        }
    }


    // 리플레이 공유
    public struct PKT_C_GS_CHANGE_REPLAY_SHARE : IPKT
    {
        public int m_taskId;
        public bool m_shared;
        /// <summary>
        /// A slot index as one byte after the bool, so it ranges from 0 to 255.
        /// </summary>
        public byte m_slot;

        public PKT_C_GS_CHANGE_REPLAY_SHARE(ref int taskId, ref bool shared, ref byte slot)
        {
            m_taskId = taskId;
            m_shared = shared;
            m_slot = slot;
        }

        public PKT_C_GS_CHANGE_REPLAY_SHARE(ref PKT_C_GS_CHANGE_REPLAY_SHARE rv)
        {
            m_taskId = rv.m_taskId;
            m_shared = rv.m_shared;
            m_slot = rv.m_slot;
        }

        public PKT_C_GS_CHANGE_REPLAY_SHARE(ref PacketReader reader)
        {
            this = new PKT_C_GS_CHANGE_REPLAY_SHARE();

            reader.Read(out m_taskId);
            reader.Read(out m_shared);
            reader.Read(out m_slot);
        }

        public PKT_C_GS_CHANGE_REPLAY_SHARE(ref ContentReader reader)
        {
            this = new PKT_C_GS_CHANGE_REPLAY_SHARE();

            reader.Read(out m_taskId);
            reader.Read(out m_shared);
            reader.Read(out m_slot);
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            // Bool before byte; the reader constructors read in this same order.
            writer.Write(m_shared);
            writer.Write(m_slot);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_shared);
            writer.Write(m_slot);
        }
    }


    // 리플레이 삭제
    public struct PKT_C_GS_DELETE_REPLAY : IPKT
    {
        public int m_taskId;
        /// <summary>
        /// Slot index as one byte, after the task id.
        /// </summary>
        public byte m_slot;

        public PKT_C_GS_DELETE_REPLAY(ref int taskId, ref byte slot)
        {
            m_taskId = taskId;
            m_slot = slot;
        }

        public PKT_C_GS_DELETE_REPLAY(ref PKT_C_GS_DELETE_REPLAY rv)
        {
            m_taskId = rv.m_taskId;
            m_slot = rv.m_slot;
        }

        public PKT_C_GS_DELETE_REPLAY(ref PacketReader reader)
        {
            this = new PKT_C_GS_DELETE_REPLAY();

            reader.Read(out m_taskId);
            reader.Read(out m_slot);
        }

        public PKT_C_GS_DELETE_REPLAY(ref ContentReader reader)
        {
            this = new PKT_C_GS_DELETE_REPLAY();

            reader.Read(out m_taskId);
            reader.Read(out m_slot);
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            // Int then byte, mirroring the reads.
            writer.Write(m_slot);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_slot);
        }
    }


    // 옵션 저장
    public struct PKT_C_GS_SAVE_OPTION : IPKT
    {
        public int m_taskId;
        /// <summary>
        /// The option value travels as one int; this struct passes it through without looking
        /// inside it.
        /// </summary>
        public int m_option;

        public PKT_C_GS_SAVE_OPTION(ref int taskId, ref int option)
        {
            m_taskId = taskId;
            m_option = option;
        }

        public PKT_C_GS_SAVE_OPTION(ref PKT_C_GS_SAVE_OPTION rv)
        {
            m_taskId = rv.m_taskId;
            m_option = rv.m_option;
        }

        public PKT_C_GS_SAVE_OPTION(ref PacketReader reader)
        {
            this = new PKT_C_GS_SAVE_OPTION();

            reader.Read(out m_taskId);
            reader.Read(out m_option);
        }

        public PKT_C_GS_SAVE_OPTION(ref ContentReader reader)
        {
            this = new PKT_C_GS_SAVE_OPTION();

            reader.Read(out m_taskId);
            reader.Read(out m_option);
        }

        public void Serialize(ref PacketWriter writer)
        {
            // Task id then option, both ints, in the order the reader constructors read them.
            writer.Write(m_taskId);
            writer.Write(m_option);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_option);
        }
    }
}
