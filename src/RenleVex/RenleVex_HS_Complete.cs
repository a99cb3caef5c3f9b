/*
 * Defines the messages listed here as structs that convert between fields and a byte stream. Every
 * struct has a constructor taking its field values, a copy constructor, a reading constructor for
 * TalnoLia.PacketReader and another for TalnoLia.ContentReader, and a Serialize overload for
 * TalnoLia.PacketWriter and another for TalnoLia.ContentWriter. In every struct the reading
 * constructors consume fields in the same order the Serialize overloads write them, so any change
 * must be made in all four places. Lists are encoded as a flag byte, where 0 means a list follows,
 * then an int count, then the elements. Enums are narrowed to byte or int for transport and cast
 * back when read.
 */
using System.Collections.Generic;

namespace RenleVex
{
    /// <summary>
    /// Carries six optional lists in a fixed order: pending actors, players, spawned objects, map
    /// objects, buffs, scores. Each list is an independent block of flag, count and elements. The
    /// reader knows where one block ends only by decoding it fully, so every element type's
    /// Deserialize must consume exactly what its Serialize wrote.
    /// </summary>
    public struct PKT_HS_C_SYNC_LIST : TalnoLia.IPKT
    {
        /// <summary>
        /// On the wire, null and empty are different. Null is sent as the single flag byte 1. An
        /// empty list is sent as flag 0 followed by count 0. After a round trip a reader gets back
        /// null or an empty list to match.
        /// </summary>
        public System.Collections.Generic.List<TypeDefine.RoomActorInfo> m_pendingActorList;

        /// <summary>
        /// Uses the same element type and encoding as m_pendingActorList, so only the block's
        /// position in the stream tells the two lists apart.
        /// </summary>
        public System.Collections.Generic.List<TypeDefine.RoomActorInfo> m_playerList;

        public System.Collections.Generic.List<TypeDefine.SpawnActorInfo> m_spawnObjectList;

        public System.Collections.Generic.List<TypeDefine.MapObjectInfo> m_mapObjectList;

        public System.Collections.Generic.List<TypeDefine.BuffInfo> m_buffList;

        public System.Collections.Generic.List<TypeDefine.ActorScoreInfo> m_scoreList;

        /// <summary>
        /// Stores the caller's list references and copies none of the elements. Anything the caller
        /// adds or removes later still shows in this packet, and in what Serialize writes.
        /// </summary>
        public PKT_HS_C_SYNC_LIST(
        System.Collections.Generic.List<TypeDefine.RoomActorInfo> pendingActorList,
        System.Collections.Generic.List<TypeDefine.RoomActorInfo> playerList,
        System.Collections.Generic.List<TypeDefine.SpawnActorInfo> spawnObjectList,
        System.Collections.Generic.List<TypeDefine.MapObjectInfo> mapObjectList,
        System.Collections.Generic.List<TypeDefine.BuffInfo> buffList,
        System.Collections.Generic.List<TypeDefine.ActorScoreInfo> scoreList)
        {
            m_pendingActorList = pendingActorList;
            m_playerList = playerList;
            m_spawnObjectList = spawnObjectList;
            m_mapObjectList = mapObjectList;
            m_buffList = buffList;
            m_scoreList = scoreList;
        }

        /// <summary>
        /// Copies the six references, so the new packet and rv share the same List objects. A
        /// change made through either one is seen by both.
        /// </summary>
        public PKT_HS_C_SYNC_LIST(ref PKT_HS_C_SYNC_LIST rv)
        {
            m_pendingActorList = rv.m_pendingActorList;
            m_playerList = rv.m_playerList;
            m_spawnObjectList = rv.m_spawnObjectList;
            m_mapObjectList = rv.m_mapObjectList;
            m_buffList = rv.m_buffList;
            m_scoreList = rv.m_scoreList;
        }

        /// <summary>
        /// Rebuilds the packet by reading six blocks in declaration order. The reader is passed by
        /// ref, so the nested element Deserialize calls and the caller all work on the same reader
        /// variable and see each other's progress through the stream.
        /// </summary>
        public PKT_HS_C_SYNC_LIST(ref TalnoLia.PacketReader reader)
        {
            {
                // Assigning a fresh default value sets every field to null before any read. This
                // satisfies struct definite assignment, so the out reads and branches below can
                // fill the fields one at a time.
                this = new PKT_HS_C_SYNC_LIST();

                byte m_pendingActorListFlag;
                reader.Read(out m_pendingActorListFlag);
                // Only the value 0 means a list follows. Any other flag value yields null with no
                // count read, not just the 1 that Serialize writes.
                if (0 == m_pendingActorListFlag)
                {
                    m_pendingActorList = new System.Collections.Generic.List<TypeDefine.RoomActorInfo>();
                    int arrayLength = 0;
                    // A count of 0 gives an empty, non-null list. A count of 3 runs three
                    // Deserialize calls, which consume the next three encoded RoomActorInfo
                    // values. A negative count skips the loop and also leaves an empty list.
                    reader.Read(out arrayLength);
                    for (int i = 0; i < arrayLength; ++i)
                    {
                        // A new value is made for every element and filled before Add. If the type
                        // is a value type, Add stores a copy, so filling it after the Add would
                        // never reach the list.
                        TypeDefine.RoomActorInfo val = new TypeDefine.RoomActorInfo();
                        val.Deserialize(ref reader);
                        m_pendingActorList.Add(val);
                    }
                }
                else m_pendingActorList = null;

                byte m_playerListFlag;
                reader.Read(out m_playerListFlag);
                // Same decoding as the pending list. If the two blocks were swapped here but not
                // in Serialize, the lists would trade contents and nothing would signal it.
                if (0 == m_playerListFlag)
                {
                    m_playerList = new System.Collections.Generic.List<TypeDefine.RoomActorInfo>();
                    int arrayLength = 0;
                    reader.Read(out arrayLength);
                    for (int i = 0; i < arrayLength; ++i)
                    {
                        TypeDefine.RoomActorInfo val = new TypeDefine.RoomActorInfo();
                        val.Deserialize(ref reader);
                        m_playerList.Add(val);
                    }
                }
                else m_playerList = null;

                byte m_spawnObjectListFlag;
                reader.Read(out m_spawnObjectListFlag);
                // The spawned-object block follows the two actor blocks. Its elements use
                // SpawnActorInfo's own encoding.
                if (0 == m_spawnObjectListFlag)
                {
                    m_spawnObjectList = new System.Collections.Generic.List<TypeDefine.SpawnActorInfo>();
                    int arrayLength = 0;
                    reader.Read(out arrayLength);
                    for (int i = 0; i < arrayLength; ++i)
                    {
                        TypeDefine.SpawnActorInfo val = new TypeDefine.SpawnActorInfo();
                        val.Deserialize(ref reader);
                        m_spawnObjectList.Add(val);
                    }
                }
                else m_spawnObjectList = null;

                byte m_mapObjectListFlag;
                reader.Read(out m_mapObjectListFlag);
                // Map object block: the fourth block, with the same flag and count rules.
                if (0 == m_mapObjectListFlag)
                {
                    m_mapObjectList = new System.Collections.Generic.List<TypeDefine.MapObjectInfo>();
                    int arrayLength = 0;
                    reader.Read(out arrayLength);
                    for (int i = 0; i < arrayLength; ++i)
                    {
                        TypeDefine.MapObjectInfo val;
                        val = new TypeDefine.MapObjectInfo();
                        val.Deserialize(ref reader);
                        m_mapObjectList.Add(val);
                    }
                }
                else m_mapObjectList = null;

                byte m_buffListFlag;
                reader.Read(out m_buffListFlag);
                // Buff block: the fifth block, with elements decoded by BuffInfo.
                if (0 == m_buffListFlag)
                {
                    m_buffList = new System.Collections.Generic.List<TypeDefine.BuffInfo>();
                    int arrayLength = 0;
                    reader.Read(out arrayLength);
                    for (int i = 0; i < arrayLength; ++i)
                    {
                        TypeDefine.BuffInfo val;
                        val = new TypeDefine.BuffInfo();
                        val.Deserialize(ref reader);
                        m_buffList.Add(val);
                    }
                }
                else m_buffList = null;

                byte m_scoreListFlag;
                reader.Read(out m_scoreListFlag);
                // Score block: the last block. After it the reader stands just past this packet's
                // data.
                if (0 == m_scoreListFlag)
                {
                    m_scoreList = new System.Collections.Generic.List<TypeDefine.ActorScoreInfo>();
                    int arrayLength = 0;
                    reader.Read(out arrayLength);
                    for (int i = 0; i < arrayLength; ++i)
                    {
                        TypeDefine.ActorScoreInfo val;
                        val = new TypeDefine.ActorScoreInfo();
                        val.Deserialize(ref reader);
                        m_scoreList.Add(val);
                    }
                }
                else m_scoreList = null;
            }
        }

        /// <summary>
        /// Reads the same six-block layout from a ContentReader. Its steps match the PacketReader
        /// constructor line for line, and an edit to one must be copied to the other.
        /// </summary>
        public PKT_HS_C_SYNC_LIST(ref TalnoLia.ContentReader reader)
        {
            {
                this = new PKT_HS_C_SYNC_LIST();

                byte m_pendingActorListFlag;
                reader.Read(out m_pendingActorListFlag);
                if (0 == m_pendingActorListFlag)
                {
                    m_pendingActorList = new System.Collections.Generic.List<TypeDefine.RoomActorInfo>();
                    int arrayLength = 0;
                    reader.Read(out arrayLength);
                    for (int i = 0; i < arrayLength; ++i)
                    {
                        TypeDefine.RoomActorInfo val = new TypeDefine.RoomActorInfo();
                        val.Deserialize(ref reader);
                        m_pendingActorList.Add(val);
                    }
                }
                else m_pendingActorList = null;

                byte m_playerListFlag;
                reader.Read(out m_playerListFlag);
                if (0 == m_playerListFlag)
                {
                    m_playerList = new System.Collections.Generic.List<TypeDefine.RoomActorInfo>();
                    int arrayLength = 0;
                    reader.Read(out arrayLength);
                    for (int i = 0; i < arrayLength; ++i)
                    {
                        TypeDefine.RoomActorInfo val = new TypeDefine.RoomActorInfo();
                        val.Deserialize(ref reader);
                        m_playerList.Add(val);
                    }
                }
                else m_playerList = null;

                byte m_spawnObjectListFlag;
                reader.Read(out m_spawnObjectListFlag);
                if (0 == m_spawnObjectListFlag)
                {
                    m_spawnObjectList = new System.Collections.Generic.List<TypeDefine.SpawnActorInfo>();
                    int arrayLength = 0;
                    reader.Read(out arrayLength);
                    for (int i = 0; i < arrayLength; ++i)
                    {
                        TypeDefine.SpawnActorInfo val = new TypeDefine.SpawnActorInfo();
                        val.Deserialize(ref reader);
                        m_spawnObjectList.Add(val);
                    }
                }
                else m_spawnObjectList = null;

                byte m_mapObjectListFlag;
                reader.Read(out m_mapObjectListFlag);
                if (0 == m_mapObjectListFlag)
                {
                    m_mapObjectList = new System.Collections.Generic.List<TypeDefine.MapObjectInfo>();
                    int arrayLength = 0;
                    reader.Read(out arrayLength);
                    for (int i = 0; i < arrayLength; ++i)
                    {
                        TypeDefine.MapObjectInfo val;
                        val = new TypeDefine.MapObjectInfo();
                        val.Deserialize(ref reader);
                        m_mapObjectList.Add(val);
                    }
                }
                else m_mapObjectList = null;

                byte m_buffListFlag;
                reader.Read(out m_buffListFlag);
                if (0 == m_buffListFlag)
                {
                    m_buffList = new System.Collections.Generic.List<TypeDefine.BuffInfo>();
                    int arrayLength = 0;
                    reader.Read(out arrayLength);
                    for (int i = 0; i < arrayLength; ++i)
                    {
                        TypeDefine.BuffInfo val;
                        val = new TypeDefine.BuffInfo();
                        val.Deserialize(ref reader);
                        m_buffList.Add(val);
                    }
                }
                else m_buffList = null;

                byte m_scoreListFlag;
                reader.Read(out m_scoreListFlag);
                if (0 == m_scoreListFlag)
                {
                    m_scoreList = new System.Collections.Generic.List<TypeDefine.ActorScoreInfo>();
                    int arrayLength = 0;
                    reader.Read(out arrayLength);
                    for (int i = 0; i < arrayLength; ++i)
                    {
                        TypeDefine.ActorScoreInfo val;
                        val = new TypeDefine.ActorScoreInfo();
                        val.Deserialize(ref reader);
                        m_scoreList.Add(val);
                    }
                }
                else m_scoreList = null;
            }
        }

        /// <summary>
        /// Writes the six blocks in the order the reading constructors expect. For example, two
        /// players with every other list null produce: flag 1; flag 0, count 2, two RoomActorInfo
        /// encodings; then flag 1 four times.
        /// </summary>
        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            {
                // The null test alone chooses between the full block and the one-byte null marker.
                // An empty list takes the full path and still writes its count of 0.
                if (null != m_pendingActorList)
                {
                    byte m_pendingActorListFlag = 0;
                    writer.Write(m_pendingActorListFlag);

                    // The count is read once and written before any element. The list must not
                    // change while it is being written, or the count sent would not match the
                    // elements that follow.
                    int arrayLength = m_pendingActorList.Count;
                    writer.Write(arrayLength);
                    for (int i = 0; i < arrayLength; ++i)
                    {
                        // Every element writes itself through the same writer, so its bytes land
                        // between the count and the next block's flag.
                        m_pendingActorList[i].Serialize(ref writer);
                    }
                }
                else
                {
                    // 1 marks null. The readers accept any nonzero flag as null.
                    byte m_pendingActorListFlag = 1;
                    writer.Write(m_pendingActorListFlag);
                }
            }

            {
                // Player block: same rules as the pending block, and it must stay second.
                if (null != m_playerList)
                {
                    byte m_playerListFlag = 0;
                    writer.Write(m_playerListFlag);

                    int arrayLength = m_playerList.Count;
                    writer.Write(arrayLength);
                    for (int i = 0; i < arrayLength; ++i)
                    {
                        m_playerList[i].Serialize(ref writer);
                    }
                }
                else
                {
                    byte m_playerListFlag = 1;
                    writer.Write(m_playerListFlag);
                }
            }

            {
                // Spawned-object block, third in order.
                if (null != m_spawnObjectList)
                {
                    byte m_spawnObjectListFlag = 0;
                    writer.Write(m_spawnObjectListFlag);

                    int arrayLength = m_spawnObjectList.Count;
                    writer.Write(arrayLength);
                    for (int i = 0; i < arrayLength; ++i)
                    {
                        m_spawnObjectList[i].Serialize(ref writer);
                    }
                }
                else
                {
                    byte m_spawnObjectListFlag = 1;
                    writer.Write(m_spawnObjectListFlag);
                }
            }

            {
                // Map-object block, fourth in order.
                if (null != m_mapObjectList)
                {
                    byte m_mapObjectListFlag = 0;
                    writer.Write(m_mapObjectListFlag);

                    int arrayLength = m_mapObjectList.Count;
                    writer.Write(arrayLength);
                    for (int i = 0; i < arrayLength; ++i)
                    {
                        m_mapObjectList[i].Serialize(ref writer);
                    }
                }
                else
                {
                    byte m_mapObjectListFlag = 1;
                    writer.Write(m_mapObjectListFlag);
                }
            }

            {
                // Buff block, fifth in order.
                if (null != m_buffList)
                {
                    byte m_buffListFlag = 0;
                    writer.Write(m_buffListFlag);

                    int arrayLength = m_buffList.Count;
                    writer.Write(arrayLength);
                    for (int i = 0; i < arrayLength; ++i)
                    {
                        m_buffList[i].Serialize(ref writer);
                    }
                }
                else
                {
                    byte m_buffListFlag = 1;
                    writer.Write(m_buffListFlag);
                }
            }

            {
                // Score block, written last to match the readers.
                if (null != m_scoreList)
                {
                    byte m_scoreListFlag = 0;
                    writer.Write(m_scoreListFlag);

                    int arrayLength = m_scoreList.Count;
                    writer.Write(arrayLength);
                    for (int i = 0; i < arrayLength; ++i)
                    {
                        m_scoreList[i].Serialize(ref writer);
                    }
                }
                else
                {
                    byte m_scoreListFlag = 1;
                    writer.Write(m_scoreListFlag);
                }
            }
        }

        /// <summary>
        /// Writes the same flags, counts and element order through a ContentWriter, keeping it in
        /// step with the ContentReader constructor.
        /// </summary>
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            {
                if (null != m_pendingActorList)
                {
                    byte m_pendingActorListFlag = 0;
                    writer.Write(m_pendingActorListFlag);

                    int arrayLength = m_pendingActorList.Count;
                    writer.Write(arrayLength);
                    for (int i = 0; i < arrayLength; ++i)
                    {
                        m_pendingActorList[i].Serialize(ref writer);
                    }
                }
                else
                {
                    byte m_pendingActorListFlag = 1;
                    writer.Write(m_pendingActorListFlag);
                }
            }

            {
                if (null != m_playerList)
                {
                    byte m_playerListFlag = 0;
                    writer.Write(m_playerListFlag);

                    int arrayLength = m_playerList.Count;
                    writer.Write(arrayLength);
                    for (int i = 0; i < arrayLength; ++i)
                    {
                        m_playerList[i].Serialize(ref writer);
                    }
                }
                else
                {
                    byte m_playerListFlag = 1;
                    writer.Write(m_playerListFlag);
                }
            }

            {
                if (null != m_spawnObjectList)
                {
                    byte m_spawnObjectListFlag = 0;
                    writer.Write(m_spawnObjectListFlag);

                    int arrayLength = m_spawnObjectList.Count;
                    writer.Write(arrayLength);
                    for (int i = 0; i < arrayLength; ++i)
                    {
                        m_spawnObjectList[i].Serialize(ref writer);
                    }
                }
                else
                {
                    byte m_spawnObjectListFlag = 1;
                    writer.Write(m_spawnObjectListFlag);
                }
            }

            {
                if (null != m_mapObjectList)
                {
                    byte m_mapObjectListFlag = 0;
                    writer.Write(m_mapObjectListFlag);

                    int arrayLength = m_mapObjectList.Count;
                    writer.Write(arrayLength);
                    for (int i = 0; i < arrayLength; ++i)
                    {
                        m_mapObjectList[i].Serialize(ref writer);
                    }
                }
                else
                {
                    byte m_mapObjectListFlag = 1;
                    writer.Write(m_mapObjectListFlag);
                }
            }

            {
                if (null != m_buffList)
                {
                    byte m_buffListFlag = 0;
                    writer.Write(m_buffListFlag);

                    int arrayLength = m_buffList.Count;
                    writer.Write(arrayLength);
                    for (int i = 0; i < arrayLength; ++i)
                    {
                        m_buffList[i].Serialize(ref writer);
                    }
                }
                else
                {
                    byte m_buffListFlag = 1;
                    writer.Write(m_buffListFlag);
                }
            }

            {
                if (null != m_scoreList)
                {
                    byte m_scoreListFlag = 0;
                    writer.Write(m_scoreListFlag);

                    int arrayLength = m_scoreList.Count;
                    writer.Write(arrayLength);
                    for (int i = 0; i < arrayLength; ++i)
                    {
                        m_scoreList[i].Serialize(ref writer);
                    }
                }
                else
                {
                    byte m_scoreListFlag = 1;
                    writer.Write(m_scoreListFlag);
                }
            }
        }
    } // end struct PKT_HS_C_SYNC_LIST

    /// <summary>
    /// Carries a chat kind, a sender name and a message, in that order. The kind travels as a
    /// single byte and both strings use the reader and writer string encoding.
    /// </summary>
    public struct PKT_HS_C_SYNC_CHAT : TalnoLia.IPKT
    {
        public TypeDefine.CHAT_TYPE m_type;

        public string m_senderName;

        public string m_chatMessage;

        /// <summary>
        /// The ref parameters are only read. Their values are copied into the fields and the
        /// caller's variables are not changed.
        /// </summary>
        public PKT_HS_C_SYNC_CHAT(
        ref TypeDefine.CHAT_TYPE type,
        ref string senderName,
        ref string chatMessage)
        {
            m_type = type;
            m_senderName = senderName;
            m_chatMessage = chatMessage;
        }

        /// <summary>
        /// The two strings are shared by reference. .NET strings are immutable, so the sharing
        /// cannot let one packet change the other's text.
        /// </summary>
        public PKT_HS_C_SYNC_CHAT(ref PKT_HS_C_SYNC_CHAT rv)
        {
            m_type = rv.m_type;
            m_senderName = rv.m_senderName;
            m_chatMessage = rv.m_chatMessage;
        }

        public PKT_HS_C_SYNC_CHAT(ref TalnoLia.PacketReader reader)
        {
            {
                this = new PKT_HS_C_SYNC_CHAT();
                byte typeVal;
                reader.Read(out typeVal);
                // The byte is cast with no range check. Any value from 0 to 255 becomes a
                // CHAT_TYPE even when no named member has that value.
                m_type = (TypeDefine.CHAT_TYPE)typeVal;


                // The sender is read second, and the message third, matching Serialize.
                reader.Read(out m_senderName);


                reader.Read(out m_chatMessage);

            }
        }

        public PKT_HS_C_SYNC_CHAT(ref TalnoLia.ContentReader reader)
        {
            {
                this = new PKT_HS_C_SYNC_CHAT();
                byte typeVal;
                reader.Read(out typeVal);
                m_type = (TypeDefine.CHAT_TYPE)typeVal;

                reader.Read(out m_senderName);

                reader.Read(out m_chatMessage);

            }
        }

        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            {
                // Narrowing to byte means CHAT_TYPE values must lie in 0–255 to round-trip. In an
                // unchecked context, 256 would be written as 0.
                byte typeVal = (byte)m_type;
                writer.Write(typeVal);
            }

            {
                writer.Write(m_senderName);
            }

            {
                writer.Write(m_chatMessage);
            }
        }

        /// <summary>
        /// Same three writes through a ContentWriter, in the same order.
        /// </summary>
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            {
                byte typeVal = (byte)m_type;
                writer.Write(typeVal);
            }

            {
                writer.Write(m_senderName);
            }

            {
                writer.Write(m_chatMessage);
            }
        }
    } // end struct PKT_HS_C_SYNC_CHAT

    /// <summary>
    /// Carries one optional list of raw bytes. It uses the same flag and count scheme as the list
    /// packets, but every element is a single byte, with no nested Deserialize.
    /// </summary>
    public struct PKT_HS_C_OVERTIME_TDM_KILL_STATE : TalnoLia.IPKT
    {
        /// <summary>
        /// Null and empty differ on the wire. Null is one flag byte of 1. An empty list is flag 0
        /// and count 0.
        /// </summary>
        public System.Collections.Generic.List<byte> m_killState;

        public PKT_HS_C_OVERTIME_TDM_KILL_STATE(
        System.Collections.Generic.List<byte> killState)
        {
            m_killState = killState;
        }

        public PKT_HS_C_OVERTIME_TDM_KILL_STATE(ref PKT_HS_C_OVERTIME_TDM_KILL_STATE rv)
        {
            m_killState = rv.m_killState;
        }

        public PKT_HS_C_OVERTIME_TDM_KILL_STATE(ref TalnoLia.PacketReader reader)
        {
            {
                this = new PKT_HS_C_OVERTIME_TDM_KILL_STATE();

                byte m_killStateFlag;
                reader.Read(out m_killStateFlag);
                // For example, the stream flag 0, count 2, then bytes 4 and 9 decode to the list
                // [4, 9]. A nonzero flag yields null and nothing more is read.
                if (0 == m_killStateFlag)
                {
                    m_killState = new System.Collections.Generic.List<byte>();
                    int arrayLength = 0;
                    reader.Read(out arrayLength);
                    for (int i = 0; i < arrayLength; ++i)
                    {
                        byte val;
                        // Every element is one byte read straight from the stream.
                        reader.Read(out val);
                        m_killState.Add(val);
                    }
                }
                else m_killState = null;
            }
        }

        /// <summary>
        /// Same decoding from a ContentReader, and it must stay identical to the PacketReader
        /// version.
        /// </summary>
        public PKT_HS_C_OVERTIME_TDM_KILL_STATE(ref TalnoLia.ContentReader reader)
        {
            {
                this = new PKT_HS_C_OVERTIME_TDM_KILL_STATE();

                byte m_killStateFlag;
                reader.Read(out m_killStateFlag);
                if (0 == m_killStateFlag)
                {
                    m_killState = new System.Collections.Generic.List<byte>();
                    int arrayLength = 0;
                    reader.Read(out arrayLength);
                    for (int i = 0; i < arrayLength; ++i)
                    {
                        byte val;
                        reader.Read(out val);
                        m_killState.Add(val);
                    }
                }
                else m_killState = null;
            }
        }

        /// <summary>
        /// The mirror of the readers: flag 0, the Count as an int, then the bytes; or the single
        /// flag 1 for null.
        /// </summary>
        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            {
                if (null != m_killState)
                {
                    byte m_killStateFlag = 0;
                    writer.Write(m_killStateFlag);

                    int arrayLength = m_killState.Count;
                    writer.Write(arrayLength);
                    for (int i = 0; i < arrayLength; ++i)
                    {
                        // The list indexer returns a byte, so the byte overload of Write is chosen
                        // and every element takes one byte.
                        writer.Write(m_killState[i]);
                    }
                }
                else
                {
                    byte m_killStateFlag = 1;
                    writer.Write(m_killStateFlag);
                }
            }
        }

        /// <summary>
        /// Same encoding through a ContentWriter.
        /// </summary>
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            {
                if (null != m_killState)
                {
                    byte m_killStateFlag = 0;
                    writer.Write(m_killStateFlag);

                    int arrayLength = m_killState.Count;
                    writer.Write(arrayLength);
                    for (int i = 0; i < arrayLength; ++i)
                    {
                        writer.Write(m_killState[i]);
                    }
                }
                else
                {
                    byte m_killStateFlag = 1;
                    writer.Write(m_killStateFlag);
                }
            }
        }
    } // end struct PKT_HS_C_OVERTIME_TDM_KILL_STATE

    /// <summary>
    /// Carries, in wire order: an object id, a signed level, an item code sent as an int, an item
    /// slot sent as a byte, and an actor id.
    /// </summary>
    public struct PKT_HS_C_TAKE_RANDOM_GEAR : TalnoLia.IPKT
    {
        public ushort m_objectId;

        public short m_level;

        /// <summary>
        /// Sent as a full int, unlike m_itemSlot, which is narrowed to a byte.
        /// </summary>
        public TypeDefine.ITEM_CODE m_itemCode;

        public TypeDefine.ITEM_SLOT m_itemSlot;

        public ushort m_actorId;

        /// <summary>
        /// The ref parameters are only read, and their values are copied into the fields.
        /// </summary>
        public PKT_HS_C_TAKE_RANDOM_GEAR(
        ref ushort objectId,
        ref short level,
        ref TypeDefine.ITEM_CODE itemCode,
        ref TypeDefine.ITEM_SLOT itemSlot,
        ref ushort actorId)
        {
            m_objectId = objectId;
            m_level = level;
            m_itemCode = itemCode;
            m_itemSlot = itemSlot;
            m_actorId = actorId;
        }

        public PKT_HS_C_TAKE_RANDOM_GEAR(ref PKT_HS_C_TAKE_RANDOM_GEAR rv)
        {
            m_objectId = rv.m_objectId;
            m_level = rv.m_level;
            m_itemCode = rv.m_itemCode;
            m_itemSlot = rv.m_itemSlot;
            m_actorId = rv.m_actorId;
        }

        public PKT_HS_C_TAKE_RANDOM_GEAR(ref TalnoLia.PacketReader reader)
        {
            {
                this = new PKT_HS_C_TAKE_RANDOM_GEAR();
                reader.Read(out m_objectId);


                reader.Read(out m_level);

                // The item code is read into an int first because the reader deals in primitive
                // types. The temporary's width sets how much is consumed and must match the int
                // cast in Serialize.
                int itemCodeVal;
                reader.Read(out itemCodeVal);
                m_itemCode = (TypeDefine.ITEM_CODE)itemCodeVal;

                // One byte, cast to ITEM_SLOT with no range check.
                byte itemSlotVal;
                reader.Read(out itemSlotVal);
                m_itemSlot = (TypeDefine.ITEM_SLOT)itemSlotVal;

                // The actor id comes last. Reading it earlier would misplace every field after the
                // level.
                reader.Read(out m_actorId);

            }
        }

        /// <summary>
        /// Same field order from a ContentReader.
        /// </summary>
        public PKT_HS_C_TAKE_RANDOM_GEAR(ref TalnoLia.ContentReader reader)
        {
            {
                this = new PKT_HS_C_TAKE_RANDOM_GEAR();
                reader.Read(out m_objectId);

                reader.Read(out m_level);

                int itemCodeVal;
                reader.Read(out itemCodeVal);
                m_itemCode = (TypeDefine.ITEM_CODE)itemCodeVal;

                byte itemSlotVal;
                reader.Read(out itemSlotVal);
                m_itemSlot = (TypeDefine.ITEM_SLOT)itemSlotVal;

                reader.Read(out m_actorId);

            }
        }

        /// <summary>
        /// Writes the five fields in the order the readers expect.
        /// </summary>
        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            {
                writer.Write(m_objectId);
            }

            {
                writer.Write(m_level);
            }

            {
                // The widening cast keeps the full ITEM_CODE value as long as its underlying type
                // fits in an int.
                int itemCodeVal = (int)m_itemCode;
                writer.Write(itemCodeVal);
            }

            {
                // Slot values must lie in 0–255. In an unchecked context, larger values lose their
                // high bits.
                byte itemSlotVal = (byte)m_itemSlot;
                writer.Write(itemSlotVal);
            }

            {
                writer.Write(m_actorId);
            }
        }

        /// <summary>
        /// Same five writes through a ContentWriter.
        /// </summary>
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            {
                writer.Write(m_objectId);
            }

            {
                writer.Write(m_level);
            }

            {
                int itemCodeVal = (int)m_itemCode;
                writer.Write(itemCodeVal);
            }

            {
                byte itemSlotVal = (byte)m_itemSlot;
                writer.Write(itemSlotVal);
            }

            {
                writer.Write(m_actorId);
            }
        }
    } // end struct PKT_HS_C_TAKE_RANDOM_GEAR

    /// <summary>
    /// Carries a single int. Both readers and both writers handle just that one value.
    /// </summary>
    public struct PKT_HS_C_SYNC_GAME_EXTRA_TIME : TalnoLia.IPKT
    {
        public int m_extraTime;

        public PKT_HS_C_SYNC_GAME_EXTRA_TIME(
        ref int extraTime)
        {
            m_extraTime = extraTime;
        }

        public PKT_HS_C_SYNC_GAME_EXTRA_TIME(ref PKT_HS_C_SYNC_GAME_EXTRA_TIME rv)
        {
            m_extraTime = rv.m_extraTime;
        }

        /// <summary>
        /// One int read. The default value assigned first is overwritten at once.
        /// </summary>
        public PKT_HS_C_SYNC_GAME_EXTRA_TIME(ref TalnoLia.PacketReader reader)
        {
            {
                this = new PKT_HS_C_SYNC_GAME_EXTRA_TIME();
                reader.Read(out m_extraTime);

            }
        }

        public PKT_HS_C_SYNC_GAME_EXTRA_TIME(ref TalnoLia.ContentReader reader)
        {
            {
                this = new PKT_HS_C_SYNC_GAME_EXTRA_TIME();
                reader.Read(out m_extraTime);

            }
        }

        /// <summary>
        /// One int write, matching the single read.
        /// </summary>
        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            {
                writer.Write(m_extraTime);
            }
        }

        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            {
                writer.Write(m_extraTime);
            }
        }
    } // end struct PKT_HS_C_SYNC_GAME_EXTRA_TIME

    /// <summary>
    /// Carries, in wire order: an object id, an actor id, a flag state narrowed to a byte, and a
    /// position encoded by Vector3D itself.
    /// </summary>
    public struct PKT_HS_C_SYNC_FLAG_STATE_CHANGE : TalnoLia.IPKT
    {
        public ushort m_objectId;

        public ushort m_actorID;

        public TypeDefine.FLAG_STATE m_state;

        /// <summary>
        /// Its encoding belongs to Vector3D's own Serialize and Deserialize, so its size is set
        /// there and not here.
        /// </summary>
        public TypeDefine.Vector3D m_pos;

        public PKT_HS_C_SYNC_FLAG_STATE_CHANGE(
        ref ushort objectId,
        ref ushort actorID,
        ref TypeDefine.FLAG_STATE state,
        ref TypeDefine.Vector3D pos)
        {
            m_objectId = objectId;
            m_actorID = actorID;
            m_state = state;
            m_pos = pos;
        }

        public PKT_HS_C_SYNC_FLAG_STATE_CHANGE(ref PKT_HS_C_SYNC_FLAG_STATE_CHANGE rv)
        {
            m_objectId = rv.m_objectId;
            m_actorID = rv.m_actorID;
            m_state = rv.m_state;
            m_pos = rv.m_pos;
        }

        public PKT_HS_C_SYNC_FLAG_STATE_CHANGE(ref TalnoLia.PacketReader reader)
        {
            {
                this = new PKT_HS_C_SYNC_FLAG_STATE_CHANGE();
                reader.Read(out m_objectId);

                reader.Read(out m_actorID);

                byte stateVal;
                reader.Read(out stateVal);
                // Any byte value becomes a FLAG_STATE, including values with no named member.
                m_state = (TypeDefine.FLAG_STATE)stateVal;

                // Deserialize is called on the field itself after the state byte has been read, so
                // it consumes the bytes that follow that byte.
                m_pos.Deserialize(ref reader);

            }
        }

        /// <summary>
        /// Same order from a ContentReader. The position must remain the final read.
        /// </summary>
        public PKT_HS_C_SYNC_FLAG_STATE_CHANGE(ref TalnoLia.ContentReader reader)
        {
            {
                this = new PKT_HS_C_SYNC_FLAG_STATE_CHANGE();
                reader.Read(out m_objectId);

                reader.Read(out m_actorID);

                byte stateVal;
                reader.Read(out stateVal);
                m_state = (TypeDefine.FLAG_STATE)stateVal;

                m_pos.Deserialize(ref reader);

            }
        }

        /// <summary>
        /// Writes the ids, the state byte and then the position, matching the readers.
        /// </summary>
        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            {
                writer.Write(m_objectId);
            }

            {
                writer.Write(m_actorID);
            }

            {
                // FLAG_STATE values must lie in 0–255 to survive the byte cast.
                byte stateVal = (byte)m_state;
                writer.Write(stateVal);
            }

            {
                m_pos.Serialize(ref writer);
            }
        }

        /// <summary>
        /// Same writes through a ContentWriter.
        /// </summary>
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            {
                writer.Write(m_objectId);
            }

            {
                writer.Write(m_actorID);
            }

            {
                byte stateVal = (byte)m_state;
                writer.Write(stateVal);
            }

            {
                m_pos.Serialize(ref writer);
            }
        }
    } // end struct PKT_HS_C_SYNC_FLAG_STATE_CHANGE

    /// <summary>
    /// Carries an actor id, a preset number and four hit point values, in wire order actorID,
    /// presetNo, maxHp, currentHp, extraHp, extendHp.
    /// </summary>
    public struct PKT_HS_C_SYNC_CHANGE_PRESET : TalnoLia.IPKT
    {
        public ushort m_actorID;

        /// <summary>
        /// One byte, so only 0–255 can be sent.
        /// </summary>
        public byte m_presetNo;

        /// <summary>
        /// The hit point fields are signed shorts, holding −32768 to 32767.
        /// </summary>
        public short m_maxHp;

        public short m_currentHp;

        public short m_extraHp;

        public short m_extendHp;

        /// <summary>
        /// The ref parameters are only read, and their values are copied into the fields.
        /// </summary>
        public PKT_HS_C_SYNC_CHANGE_PRESET(
        ref ushort actorID,
        ref byte presetNo,
        ref short maxHp,
        ref short currentHp,
        ref short extraHp,
        ref short extendHp)
        {
            m_actorID = actorID;
            m_presetNo = presetNo;
            m_maxHp = maxHp;
            m_currentHp = currentHp;
            m_extraHp = extraHp;
            m_extendHp = extendHp;
        }

        public PKT_HS_C_SYNC_CHANGE_PRESET(ref PKT_HS_C_SYNC_CHANGE_PRESET rv)
        {
            m_actorID = rv.m_actorID;
            m_presetNo = rv.m_presetNo;
            m_maxHp = rv.m_maxHp;
            m_currentHp = rv.m_currentHp;
            m_extraHp = rv.m_extraHp;
            m_extendHp = rv.m_extendHp;
        }

        public PKT_HS_C_SYNC_CHANGE_PRESET(ref TalnoLia.PacketReader reader)
        {
            {
                this = new PKT_HS_C_SYNC_CHANGE_PRESET();
                reader.Read(out m_actorID);

                reader.Read(out m_presetNo);

                reader.Read(out m_maxHp);

                reader.Read(out m_currentHp);

                // Here extraHp is read before extendHp. PKT_HS_C_CHANGE_PLAYER_ITEM uses the
                // opposite order, so every struct must follow its own order and not the other's.
                reader.Read(out m_extraHp);

                reader.Read(out m_extendHp);

            }
        }

        /// <summary>
        /// Same six reads from a ContentReader, in the same order.
        /// </summary>
        public PKT_HS_C_SYNC_CHANGE_PRESET(ref TalnoLia.ContentReader reader)
        {
            {
                this = new PKT_HS_C_SYNC_CHANGE_PRESET();
                reader.Read(out m_actorID);

                reader.Read(out m_presetNo);

                reader.Read(out m_maxHp);

                reader.Read(out m_currentHp);

                reader.Read(out m_extraHp);

                reader.Read(out m_extendHp);

            }
        }

        /// <summary>
        /// Writes the six fields in the order the readers expect, with extraHp before extendHp.
        /// </summary>
        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            {
                writer.Write(m_actorID);
            }

            {
                writer.Write(m_presetNo);
            }

            {
                writer.Write(m_maxHp);
            }

            {
                writer.Write(m_currentHp);
            }

            {
                writer.Write(m_extraHp);
            }

            {
                writer.Write(m_extendHp);
            }
        }

        /// <summary>
        /// Same writes through a ContentWriter.
        /// </summary>
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            {
                writer.Write(m_actorID);
            }

            {
                writer.Write(m_presetNo);
            }

            {
                writer.Write(m_maxHp);
            }

            {
                writer.Write(m_currentHp);
            }

            {
                writer.Write(m_extraHp);
            }

            {
                writer.Write(m_extendHp);
            }
        }
    } // end struct PKT_HS_C_SYNC_CHANGE_PRESET

    /// <summary>
    /// Carries an actor id, four item codes, an enemy level and four hit point values. The item
    /// codes go on the wire as ints, and extendHp is written before extraHp.
    /// </summary>
    public struct PKT_HS_C_CHANGE_PLAYER_ITEM : TalnoLia.IPKT
    {
        public ushort m_actorID;

        public TypeDefine.ITEM_CODE m_character;

        public TypeDefine.ITEM_CODE m_weapon;

        public TypeDefine.ITEM_CODE m_gear1;

        public TypeDefine.ITEM_CODE m_gear2;

        /// <summary>
        /// An unsigned short here, unlike the signed m_level in PKT_HS_C_TAKE_RANDOM_GEAR, so it
        /// travels as 0–65535.
        /// </summary>
        public ushort m_enemyLevel;

        public short m_maxHp;

        public short m_currentHp;

        public short m_extendHp;

        public short m_extraHp;

        /// <summary>
        /// The ref parameters are only read, and their values are copied into the fields.
        /// </summary>
        public PKT_HS_C_CHANGE_PLAYER_ITEM(
        ref ushort actorID,
        ref TypeDefine.ITEM_CODE character,
        ref TypeDefine.ITEM_CODE weapon,
        ref TypeDefine.ITEM_CODE gear1,
        ref TypeDefine.ITEM_CODE gear2,
        ref ushort enemyLevel,
        ref short maxHp,
        ref short currentHp,
        ref short extendHp,
        ref short extraHp)
        {
            m_actorID = actorID;
            m_character = character;
            m_weapon = weapon;
            m_gear1 = gear1;
            m_gear2 = gear2;
            m_enemyLevel = enemyLevel;
            m_maxHp = maxHp;
            m_currentHp = currentHp;
            m_extendHp = extendHp;
            m_extraHp = extraHp;
        }

        public PKT_HS_C_CHANGE_PLAYER_ITEM(ref PKT_HS_C_CHANGE_PLAYER_ITEM rv)
        {
            m_actorID = rv.m_actorID;
            m_character = rv.m_character;
            m_weapon = rv.m_weapon;
            m_gear1 = rv.m_gear1;
            m_gear2 = rv.m_gear2;
            m_enemyLevel = rv.m_enemyLevel;
            m_maxHp = rv.m_maxHp;
            m_currentHp = rv.m_currentHp;
            m_extendHp = rv.m_extendHp;
            m_extraHp = rv.m_extraHp;
        }

        public PKT_HS_C_CHANGE_PLAYER_ITEM(ref TalnoLia.PacketReader reader)
        {
            {
                this = new PKT_HS_C_CHANGE_PLAYER_ITEM();
                reader.Read(out m_actorID);

                // The four item codes are read as ints in the order character, weapon, gear1,
                // gear2. Each int is cast back with no range check.
                int characterVal;
                reader.Read(out characterVal);
                m_character = (TypeDefine.ITEM_CODE)characterVal;

                int weaponVal;
                reader.Read(out weaponVal);
                m_weapon = (TypeDefine.ITEM_CODE)weaponVal;

                int gear1Val;
                reader.Read(out gear1Val);
                m_gear1 = (TypeDefine.ITEM_CODE)gear1Val;

                int gear2Val;
                reader.Read(out gear2Val);
                m_gear2 = (TypeDefine.ITEM_CODE)gear2Val;

                reader.Read(out m_enemyLevel);

                reader.Read(out m_maxHp);

                reader.Read(out m_currentHp);

                // extendHp precedes extraHp on the wire, matching Serialize below. This is the
                // reverse of PKT_HS_C_SYNC_CHANGE_PRESET.
                reader.Read(out m_extendHp);

                reader.Read(out m_extraHp);

            }
        }

        /// <summary>
        /// Same ten reads from a ContentReader, in the same order.
        /// </summary>
        public PKT_HS_C_CHANGE_PLAYER_ITEM(ref TalnoLia.ContentReader reader)
        {
            {
                this = new PKT_HS_C_CHANGE_PLAYER_ITEM();
                reader.Read(out m_actorID);

                int characterVal;
                reader.Read(out characterVal);
                m_character = (TypeDefine.ITEM_CODE)characterVal;

                int weaponVal;
                reader.Read(out weaponVal);
                m_weapon = (TypeDefine.ITEM_CODE)weaponVal;

                int gear1Val;
                reader.Read(out gear1Val);
                m_gear1 = (TypeDefine.ITEM_CODE)gear1Val;

                int gear2Val;
                reader.Read(out gear2Val);
                m_gear2 = (TypeDefine.ITEM_CODE)gear2Val;

                reader.Read(out m_enemyLevel);

                reader.Read(out m_maxHp);

                reader.Read(out m_currentHp);

                reader.Read(out m_extendHp);

                reader.Read(out m_extraHp);

            }
        }

        /// <summary>
        /// Writes the ten fields in the readers' order: the id, four int item codes, the level,
        /// then maxHp, currentHp, extendHp, extraHp.
        /// </summary>
        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            {
                writer.Write(m_actorID);
            }

            {
                // Every ITEM_CODE is widened to int, so item codes take the same width here as in
                // PKT_HS_C_TAKE_RANDOM_GEAR.
                int characterVal = (int)m_character;
                writer.Write(characterVal);
            }

            {
                int weaponVal = (int)m_weapon;
                writer.Write(weaponVal);
            }

            {
                int gear1Val = (int)m_gear1;
                writer.Write(gear1Val);
            }

            {
                int gear2Val = (int)m_gear2;
                writer.Write(gear2Val);
            }

            {
                writer.Write(m_enemyLevel);
            }

            {
                writer.Write(m_maxHp);
            }

            {
                writer.Write(m_currentHp);
            }

            {
                // extendHp is written before extraHp so that the reading constructors fill the
                // right fields.
                writer.Write(m_extendHp);
            }

            {
                writer.Write(m_extraHp);
            }
        }

        /// <summary>
        /// Same ten writes through a ContentWriter, in the same order.
        /// </summary>
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            {
                writer.Write(m_actorID);
            }

            {
                int characterVal = (int)m_character;
                writer.Write(characterVal);
            }

            {
                int weaponVal = (int)m_weapon;
                writer.Write(weaponVal);
            }

            {
                int gear1Val = (int)m_gear1;
                writer.Write(gear1Val);
            }

            {
                int gear2Val = (int)m_gear2;
                writer.Write(gear2Val);
            }

            {
                writer.Write(m_enemyLevel);
            }

            {
                writer.Write(m_maxHp);
            }

            {
                writer.Write(m_currentHp);
            }

            {
                writer.Write(m_extendHp);
            }

            {
                writer.Write(m_extraHp);
            }
        }
    } // end struct PKT_HS_C_CHANGE_PLAYER_ITEM
} // end namespace RenleVex
