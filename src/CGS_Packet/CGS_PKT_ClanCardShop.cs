/*
 * Holds the fixed-layout packet structs for clan actions, card requests and donations, skin
 * changes and the personal shop, and each one implements IPKT. Every struct has a field-by-field
 * constructor, a copy constructor, two reader constructors (PacketReader and ContentReader) and
 * two Serialize overloads (PacketWriter and ContentWriter) whose bodies match step for step. Enum
 * fields go on the wire as int and are cast back on read. A list field is preceded by a byte flag:
 * 0 means an int count and the elements follow, and 1 means null. Each reader constructor must
 * consume values in exactly the order its Serialize writes them.
 */
using TalnoLia;
using System.Collections.Generic;
using TypeDefine;

namespace CGS_Packet
{
    /// <summary>
    /// 클랜 멤버 추방
    /// </summary>
    public struct PKT_GS_C_WITHDRAW_CLAN : IPKT
    {
        /// <summary>
        /// Leads the wire layout, which is taskId, then result as an int, then targetPlayerID as a
        /// long.
        /// </summary>
        public int m_taskId;
        /// <summary>
        /// Kept as the enum but sent as an int. Reading casts the int back without checking that it
        /// names a defined CGS_Result value.
        /// </summary>
        public CGS_Result m_result; // success/failed
        public long m_targetPlayerID;

        /// <summary>
        /// The ref parameters are only read. Each value is copied into its field and the caller's
        /// variables are left unchanged.
        /// </summary>
        public PKT_GS_C_WITHDRAW_CLAN(ref int taskId, ref CGS_Result result, ref long targetPlayerID)
        {
            m_taskId = taskId;
            m_result = result;
            m_targetPlayerID = targetPlayerID;
        }

        /// <summary>
        /// Copies all three fields from rv and leaves rv unchanged.
        /// </summary>
        public PKT_GS_C_WITHDRAW_CLAN(ref PKT_GS_C_WITHDRAW_CLAN rv)
        {
            m_taskId = rv.m_taskId;
            m_result = rv.m_result;
            m_targetPlayerID = rv.m_targetPlayerID;
        }

        public PKT_GS_C_WITHDRAW_CLAN(ref PacketReader reader)
        {
            // Assigning a fresh default struct first makes every field definitely assigned, which
            // C# requires before fields can be passed as out arguments inside a struct
            // constructor. Any field not read below stays at its default.
            this = new PKT_GS_C_WITHDRAW_CLAN();
            reader.Read(out m_taskId);
            int result;
            // The result arrives as an int and is cast to CGS_Result on the next line.
            reader.Read(out result);
            m_result = (CGS_Result)result;
            reader.Read(out m_targetPlayerID);
        }

        public PKT_GS_C_WITHDRAW_CLAN(ref ContentReader reader)
        {
            // Mirrors the PacketReader constructor field for field and pairs with the
            // ContentWriter overload of Serialize below.
            this = new PKT_GS_C_WITHDRAW_CLAN();
            reader.Read(out m_taskId);
            int result;
            reader.Read(out result);
            m_result = (CGS_Result)result;
            reader.Read(out m_targetPlayerID);
        }

        /// <summary>
        /// Writes taskId, result and targetPlayerID in the order the reader constructors read them.
        /// Moving a write without moving the matching read shifts every later value.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            // The enum is converted to int so it matches the int read back in the reader
            // constructors.
            int result = (int)m_result;
            writer.Write(result);
            writer.Write(m_targetPlayerID);
        }

        /// <summary>
        /// ContentWriter twin of the method above, with the same field order.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            int result = (int)m_result;
            writer.Write(result);
            writer.Write(m_targetPlayerID);
        }
    }

    /// <summary>
    /// 권한 설정 변경
    /// </summary>
    public struct PKT_GS_C_CHANGE_CLAN_AUTHORITY : IPKT
    {
        /// <summary>
        /// This packet carries only taskId and result, with taskId first.
        /// </summary>
        public int m_taskId;
        public CGS_Result m_result; // success/failed

        /// <summary>
        /// Copies the two ref arguments into the fields without altering them.
        /// </summary>
        public PKT_GS_C_CHANGE_CLAN_AUTHORITY(ref int taskId, ref CGS_Result result)
        {
            m_taskId = taskId;
            m_result = result;
        }

        public PKT_GS_C_CHANGE_CLAN_AUTHORITY(ref PKT_GS_C_CHANGE_CLAN_AUTHORITY rv)
        {
            m_taskId = rv.m_taskId;
            m_result = rv.m_result;
        }

        public PKT_GS_C_CHANGE_CLAN_AUTHORITY(ref PacketReader reader)
        {
            // Default-initialises the struct so the out reads below can target its fields.
            this = new PKT_GS_C_CHANGE_CLAN_AUTHORITY();
            reader.Read(out m_taskId);
            int result;
            reader.Read(out result);
            m_result = (CGS_Result)result;
        }

        public PKT_GS_C_CHANGE_CLAN_AUTHORITY(ref ContentReader reader)
        {
            this = new PKT_GS_C_CHANGE_CLAN_AUTHORITY();
            reader.Read(out m_taskId);
            int result;
            reader.Read(out result);
            m_result = (CGS_Result)result;
        }

        /// <summary>
        /// Writes taskId, then result as an int, which matches the read order above.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            int result = (int)m_result;
            writer.Write(result);
        }

        /// <summary>
        /// Keeps the same two writes in the same order as the PacketWriter overload.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            int result = (int)m_result;
            writer.Write(result);
        }
    }

    /// <summary>
    /// 클랜 공지 변경
    /// </summary>
    public struct PKT_GS_C_UPDATE_CLAN_NOTICE : IPKT
    {
        /// <summary>
        /// Uses the same two-field layout as the authority packet: taskId, then result as an int.
        /// </summary>
        public int m_taskId;
        public CGS_Result m_result; // success/failed

        public PKT_GS_C_UPDATE_CLAN_NOTICE(ref int taskId, ref CGS_Result result)
        {
            m_taskId = taskId;
            m_result = result;
        }

        public PKT_GS_C_UPDATE_CLAN_NOTICE(ref PKT_GS_C_UPDATE_CLAN_NOTICE rv)
        {
            m_taskId = rv.m_taskId;
            m_result = rv.m_result;
        }

        public PKT_GS_C_UPDATE_CLAN_NOTICE(ref PacketReader reader)
        {
            // Default-initialises so both fields can be filled through out arguments.
            this = new PKT_GS_C_UPDATE_CLAN_NOTICE();
            reader.Read(out m_taskId);
            int result;
            reader.Read(out result);
            m_result = (CGS_Result)result;
        }

        public PKT_GS_C_UPDATE_CLAN_NOTICE(ref ContentReader reader)
        {
            // Same reads in the same order as the PacketReader constructor.
            this = new PKT_GS_C_UPDATE_CLAN_NOTICE();
            reader.Read(out m_taskId);
            int result;
            reader.Read(out result);
            m_result = (CGS_Result)result;
        }

        public void Serialize(ref PacketWriter writer)
        {
            // Writes two ints, taskId then result, in the order both reader constructors expect.
            writer.Write(m_taskId);
            int result = (int)m_result;
            writer.Write(result);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            int result = (int)m_result;
            writer.Write(result);
        }
    }

    /// <summary>
    /// 클랜 경쟁력(점수) 증가
    /// </summary>
    public struct PKT_GS_C_ADD_CLAN_SCORE : IPKT
    {
        /// <summary>
        /// The wire layout is taskId, result as an int, then resultScore as a short.
        /// </summary>
        public int m_taskId;
        public CGS_Result m_result; // success/failed
        /// <summary>
        /// A short, so it holds values from -32768 to 32767. It goes through the short overloads of
        /// the reader and writer, not through int.
        /// </summary>
        public short m_resultScore;

        public PKT_GS_C_ADD_CLAN_SCORE(ref int taskId, ref CGS_Result result, ref short resultScore)
        {
            m_taskId = taskId;
            m_result = result;
            m_resultScore = resultScore;
        }

        public PKT_GS_C_ADD_CLAN_SCORE(ref PKT_GS_C_ADD_CLAN_SCORE rv)
        {
            m_taskId = rv.m_taskId;
            m_result = rv.m_result;
            m_resultScore = rv.m_resultScore;
        }

        public PKT_GS_C_ADD_CLAN_SCORE(ref PacketReader reader)
        {
            // Default-initialises so every field is assigned before the out reads.
            this = new PKT_GS_C_ADD_CLAN_SCORE();
            reader.Read(out m_taskId);
            int result;
            reader.Read(out result);
            m_result = (CGS_Result)result;
            // Read last, which matches its position after result in Serialize.
            reader.Read(out m_resultScore);
        }

        public PKT_GS_C_ADD_CLAN_SCORE(ref ContentReader reader)
        {
            this = new PKT_GS_C_ADD_CLAN_SCORE();
            reader.Read(out m_taskId);
            int result;
            reader.Read(out result);
            m_result = (CGS_Result)result;
            reader.Read(out m_resultScore);
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            int result = (int)m_result;
            writer.Write(result);
            // Written as a short so the short read in the reader constructors lines up.
            writer.Write(m_resultScore);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            int result = (int)m_result;
            writer.Write(result);
            writer.Write(m_resultScore);
        }
    }

    /// <summary>
    /// 요청중인 플레이어 카드 목록
    /// </summary>
    public struct PKT_GS_C_GET_REQUESTING_CARDS_LIST : IPKT
    {
        /// <summary>
        /// The wire layout is taskId, result as an int, then a null flag and, when the list is
        /// present, its count and elements.
        /// </summary>
        public int m_taskId;
        public CGS_Result m_result; // success/failed
        /// <summary>
        /// May be null. Null and empty are encoded differently, so a receiver can tell them apart.
        /// </summary>
        public List<RequestingCardInfo> m_requestingCardList;

        public PKT_GS_C_GET_REQUESTING_CARDS_LIST(ref int taskId, ref CGS_Result result, List<RequestingCardInfo> requestingCardList)
        {
            m_taskId = taskId;
            m_result = result;
            // Stores the caller's list reference rather than a copy, so later changes to that list
            // show up in this packet.
            m_requestingCardList = requestingCardList;
        }

        public PKT_GS_C_GET_REQUESTING_CARDS_LIST(ref PKT_GS_C_GET_REQUESTING_CARDS_LIST rv)
        {
            m_taskId = rv.m_taskId;
            m_result = rv.m_result;
            // Copies the list reference only, so the copy and rv share one list.
            m_requestingCardList = rv.m_requestingCardList;
        }

        public PKT_GS_C_GET_REQUESTING_CARDS_LIST(ref PacketReader reader)
        {
            this = new PKT_GS_C_GET_REQUESTING_CARDS_LIST();
            reader.Read(out m_taskId);
            int result;
            reader.Read(out result);
            m_result = (CGS_Result)result;
            byte isNull1;
            // A flag of 0 means a list follows. Any other value is taken as null, and nothing more
            // is read for the list.
            reader.Read(out isNull1);
            if (isNull1 == 0)
            {
                m_requestingCardList = new List<RequestingCardInfo>();
                int length1 = 0;
                // The element count. When it is 0 or negative, the loop below never runs and the
                // field ends as an empty, non-null list.
                reader.Read(out length1);
                for (int i = 0; i < length1; ++i)
                {
                    // Each element is created and then fills itself through its own Deserialize,
                    // which consumes what the element's Serialize wrote.
                    RequestingCardInfo temp = new RequestingCardInfo();
                    temp.Deserialize(ref reader);
                    m_requestingCardList.Add(temp);
                }
            }
            else
                m_requestingCardList = null;
        }

        public PKT_GS_C_GET_REQUESTING_CARDS_LIST(ref ContentReader reader)
        {
            this = new PKT_GS_C_GET_REQUESTING_CARDS_LIST();
            reader.Read(out m_taskId);
            int result;
            reader.Read(out result);
            m_result = (CGS_Result)result;
            byte isNull1;
            reader.Read(out isNull1);
            // Same flag and count handling as the PacketReader constructor above.
            if (isNull1 == 0)
            {
                m_requestingCardList = new List<RequestingCardInfo>();
                int length1 = 0;
                reader.Read(out length1);
                for (int i = 0; i < length1; ++i)
                {
                    RequestingCardInfo temp = new RequestingCardInfo();
                    temp.Deserialize(ref reader);
                    m_requestingCardList.Add(temp);
                }
            }
            else
                m_requestingCardList = null;
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            int result = (int)m_result;
            writer.Write(result);
            // A null list is written as the single byte 1. A present list is written as byte 0, an
            // int count, then each element. For example, two cards give 0, 2, card one, card two,
            // and an empty list gives 0 then 0.
            if (m_requestingCardList != null)
            {
                byte isNull1 = 0;
                writer.Write(isNull1);
                // The count is taken once, so the loop writes exactly as many elements as the
                // count that was sent.
                int length1 = m_requestingCardList.Count;
                writer.Write(length1);
                for (int i = 0; i < length1; ++i)
                    m_requestingCardList[i].Serialize(ref writer);
            }
            else
            {
                // No count follows the 1 flag, which matches the reader stopping after a non-zero
                // flag.
                byte isNull1 = 1;
                writer.Write(isNull1);
            }
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            int result = (int)m_result;
            writer.Write(result);
            // Same null-flag encoding as the PacketWriter overload, so both channels share one
            // layout.
            if (m_requestingCardList != null)
            {
                byte isNull1 = 0;
                writer.Write(isNull1);
                int length1 = m_requestingCardList.Count;
                writer.Write(length1);
                for (int i = 0; i < length1; ++i)
                    m_requestingCardList[i].Serialize(ref writer);
            }
            else
            {
                byte isNull1 = 1;
                writer.Write(isNull1);
            }
        }
    }

    /// <summary>
    /// 플레이어 카드 기부하기
    /// </summary>
    public struct PKT_GS_C_DONATE_CARD : IPKT
    {
        /// <summary>
        /// The wire layout is taskId, result, itemID as an int, level as a short, exp, gold,
        /// getExp, getGold, then donateCardCount as a single byte.
        /// </summary>
        public int m_taskId;
        public CGS_Result m_result; // success/failed
        /// <summary>
        /// An ITEM_CODE enum carried as an int on the wire.
        /// </summary>
        public ITEM_CODE m_itemID;
        public short m_level;
        public int m_exp;
        public int m_gold;

        /// <summary>
        /// Sent right after gold and before donateCardCount. It is kept separate from m_exp and
        /// m_gold.
        /// </summary>
        public int m_getExp;
        public int m_getGold;

        /// <summary>
        /// A byte, so only counts from 0 to 255 can be carried.
        /// </summary>
        public byte m_donateCardCount;

        /// <summary>
        /// Takes every value by ref but only reads it, so the arguments are not changed.
        /// </summary>
        public PKT_GS_C_DONATE_CARD(ref int taskId,
                                        ref CGS_Result result,
                                        ref ITEM_CODE itemID,
                                        ref short level,
                                        ref int exp,
                                        ref int gold,
                                        ref int getExp,
                                        ref int getGold,
                                        ref byte donateCardCount
                                        )
        {
            m_taskId = taskId;
            m_result = result;

            m_itemID = itemID;
            m_level = level;
            m_exp = exp;
            m_gold = gold;

            m_getExp = getExp;
            m_getGold = getGold;

            m_donateCardCount = donateCardCount;
        }

        public PKT_GS_C_DONATE_CARD(ref PKT_GS_C_DONATE_CARD rv)
        {
            m_taskId = rv.m_taskId;
            m_result = rv.m_result;
            m_itemID = rv.m_itemID;
            m_level = rv.m_level;
            m_exp = rv.m_exp;
            m_gold = rv.m_gold;

            m_getExp = rv.m_getExp;
            m_getGold = rv.m_getGold;

            m_donateCardCount = rv.m_donateCardCount;
        }

        public PKT_GS_C_DONATE_CARD(ref PacketReader reader)
        {
            // Default-initialises so each field can be filled by an out read in wire order.
            this = new PKT_GS_C_DONATE_CARD();
            reader.Read(out m_taskId);
            int result;
            reader.Read(out result);
            m_result = (CGS_Result)result;
            // The item id is read as an int and cast to ITEM_CODE, without checking that the value
            // is defined.
            int itemID;
            reader.Read(out itemID);
            m_itemID = (ITEM_CODE)itemID;
            reader.Read(out m_level);
            reader.Read(out m_exp);
            reader.Read(out m_gold);

            reader.Read(out m_getExp);
            reader.Read(out m_getGold);

            // Read last and as a single byte, which matches the final write in Serialize.
            reader.Read(out m_donateCardCount);
        }

        public PKT_GS_C_DONATE_CARD(ref ContentReader reader)
        {
            this = new PKT_GS_C_DONATE_CARD();
            reader.Read(out m_taskId);
            int result;
            reader.Read(out result);
            m_result = (CGS_Result)result;
            int itemID;
            reader.Read(out itemID);
            m_itemID = (ITEM_CODE)itemID;
            reader.Read(out m_level);
            reader.Read(out m_exp);
            reader.Read(out m_gold);

            reader.Read(out m_getExp);
            reader.Read(out m_getGold);

            reader.Read(out m_donateCardCount);
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            int result = (int)m_result;
            writer.Write(result);
            // Cast to int to match the int that the reader constructors read for itemID.
            int itemID = (int)m_itemID;
            writer.Write(itemID);
            writer.Write(m_level);
            writer.Write(m_exp);
            writer.Write(m_gold);

            writer.Write(m_getExp);
            writer.Write(m_getGold);

            // The single byte closes the packet. Any field added after it must also be read after
            // the byte read.
            writer.Write(m_donateCardCount);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            int result = (int)m_result;
            writer.Write(result);
            int itemID = (int)m_itemID;
            writer.Write(itemID);
            writer.Write(m_level);
            writer.Write(m_exp);
            writer.Write(m_gold);

            writer.Write(m_getExp);
            writer.Write(m_getGold);

            writer.Write(m_donateCardCount);
        }
    }

    /// <summary>
    /// 카드 요청하기 결과
    /// </summary>
    public struct PKT_GS_C_REQUESTING_CARD : IPKT
    {
        /// <summary>
        /// The wire layout is taskId, result as an int, then nextRequestTime.
        /// </summary>
        public int m_taskId;
        public CGS_Result m_result; // success/failed
        /// <summary>
        /// Sent through the writer's DateTime overload and read back through the reader's DateTime
        /// overload. Its byte form is decided by those types.
        /// </summary>
        public System.DateTime m_nextRequestTime;

        public PKT_GS_C_REQUESTING_CARD(ref int taskId, ref CGS_Result result, ref System.DateTime nextRequestTime)
        {
            m_taskId = taskId;
            m_result = result;
            m_nextRequestTime = nextRequestTime;
        }

        public PKT_GS_C_REQUESTING_CARD(ref PKT_GS_C_REQUESTING_CARD rv)
        {
            m_taskId = rv.m_taskId;
            m_result = rv.m_result;
            m_nextRequestTime = rv.m_nextRequestTime;
        }

        public PKT_GS_C_REQUESTING_CARD(ref PacketReader reader)
        {
            this = new PKT_GS_C_REQUESTING_CARD();
            reader.Read(out m_taskId);
            int result;
            reader.Read(out result);
            m_result = (CGS_Result)result;
            // Read last, after result, as in Serialize.
            reader.Read(out m_nextRequestTime);
        }

        public PKT_GS_C_REQUESTING_CARD(ref ContentReader reader)
        {
            this = new PKT_GS_C_REQUESTING_CARD();
            reader.Read(out m_taskId);
            int result;
            reader.Read(out result);
            m_result = (CGS_Result)result;
            reader.Read(out m_nextRequestTime);
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            int result = (int)m_result;
            writer.Write(result);
            // Written last, so it must stay the final read in both reader constructors.
            writer.Write(m_nextRequestTime);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            int result = (int)m_result;
            writer.Write(result);
            writer.Write(m_nextRequestTime);
        }
    }

    /// <summary>
    /// 카드가 전달됨
    /// </summary>
    public struct PKT_GS_C_CARDS_RECEIVED : IPKT
    {
        /// <summary>
        /// Item code as a plain int, not ITEM_CODE, so no cast happens on read or write. This
        /// packet carries no task id or result.
        /// </summary>
        public int m_itemCode;
        public int m_receivedCount;

        public PKT_GS_C_CARDS_RECEIVED(ref int itemCode, ref int receivedCount)
        {
            m_itemCode = itemCode;
            m_receivedCount = receivedCount;
        }

        public PKT_GS_C_CARDS_RECEIVED(ref PKT_GS_C_CARDS_RECEIVED rv)
        {
            m_itemCode = rv.m_itemCode;
            m_receivedCount = rv.m_receivedCount;
        }

        public PKT_GS_C_CARDS_RECEIVED(ref PacketReader reader)
        {
            this = new PKT_GS_C_CARDS_RECEIVED();
            // Reads itemCode, then receivedCount, which is the order Serialize writes them.
            reader.Read(out m_itemCode);
            reader.Read(out m_receivedCount);
        }

        public PKT_GS_C_CARDS_RECEIVED(ref ContentReader reader)
        {
            this = new PKT_GS_C_CARDS_RECEIVED();
            reader.Read(out m_itemCode);
            reader.Read(out m_receivedCount);
        }

        public void Serialize(ref PacketWriter writer)
        {
            // Two ints back to back, with itemCode first.
            writer.Write(m_itemCode);
            writer.Write(m_receivedCount);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_itemCode);
            writer.Write(m_receivedCount);
        }
    }

    /// <summary>
    /// 새로운 카드 요청
    /// </summary>
    public struct PKT_GS_C_NEW_REQUESTING_CARD : IPKT
    {
        /// <summary>
        /// The packet's bytes are exactly the nested card info's own serialization, with no task
        /// id, result or null flag around it.
        /// </summary>
        public RequestingCardInfo m_newCard;

        public PKT_GS_C_NEW_REQUESTING_CARD(ref RequestingCardInfo newCard)
        {
            m_newCard = newCard;
        }

        public PKT_GS_C_NEW_REQUESTING_CARD(ref PKT_GS_C_NEW_REQUESTING_CARD rv)
        {
            m_newCard = rv.m_newCard;
        }

        public PKT_GS_C_NEW_REQUESTING_CARD(ref PacketReader reader)
        {
            // Default-initialises the struct, then lets the nested value read itself in place from
            // the reader.
            this = new PKT_GS_C_NEW_REQUESTING_CARD();
            m_newCard.Deserialize(ref reader);
        }

        public PKT_GS_C_NEW_REQUESTING_CARD(ref ContentReader reader)
        {
            this = new PKT_GS_C_NEW_REQUESTING_CARD();
            m_newCard.Deserialize(ref reader);
        }

        public void Serialize(ref PacketWriter writer)
        {
            // Delegates all writing to the nested card info, so the layout follows whatever that
            // type writes.
            m_newCard.Serialize(ref writer);
        }

        public void Serialize(ref ContentWriter writer)
        {
            m_newCard.Serialize(ref writer);
        }
    }

    /// <summary>
    /// 클랜 채팅 메시지
    /// </summary>
    public struct PKT_GS_C_CLAN_CHAT_MESSAGE : IPKT
    {
        /// <summary>
        /// Serialized before m_memberInfo. The two nested values sit back to back with no separator
        /// or flag between them.
        /// </summary>
        public ClanSyncMessage m_message;
        public ClanMemberInfo m_memberInfo;

        public PKT_GS_C_CLAN_CHAT_MESSAGE(ref ClanSyncMessage message, ref ClanMemberInfo memberInfo)
        {
            m_message = message;
            m_memberInfo = memberInfo;
        }

        public PKT_GS_C_CLAN_CHAT_MESSAGE(ref PKT_GS_C_CLAN_CHAT_MESSAGE rv)
        {
            m_message = rv.m_message;
            m_memberInfo = rv.m_memberInfo;
        }

        public PKT_GS_C_CLAN_CHAT_MESSAGE(ref PacketReader reader)
        {
            this = new PKT_GS_C_CLAN_CHAT_MESSAGE();
            // The message must be read first because Serialize writes it first. The member info
            // starts where the message's data ends.
            m_message.Deserialize(ref reader);
            m_memberInfo.Deserialize(ref reader);
        }

        public PKT_GS_C_CLAN_CHAT_MESSAGE(ref ContentReader reader)
        {
            this = new PKT_GS_C_CLAN_CHAT_MESSAGE();
            m_message.Deserialize(ref reader);
            m_memberInfo.Deserialize(ref reader);
        }

        public void Serialize(ref PacketWriter writer)
        {
            // Keeps the message-then-member order that both reader constructors depend on.
            m_message.Serialize(ref writer);
            m_memberInfo.Serialize(ref writer);
        }

        public void Serialize(ref ContentWriter writer)
        {
            m_message.Serialize(ref writer);
            m_memberInfo.Serialize(ref writer);
        }
    }

    /// <summary>
    /// 스킨설정 예약에 대한 응답
    /// </summary>
    public struct PKT_GS_C_CHANGE_SKIN : IPKT
    {
        /// <summary>
        /// The wire layout is taskId, result, code and skin, with all four travelling as ints.
        /// </summary>
        public int m_taskId;
        public CGS_Result m_result; // success/failed

        public ITEM_CODE m_code;
        /// <summary>
        /// Both code and skin are ITEM_CODE values sent as ints, code first.
        /// </summary>
        public ITEM_CODE m_skin;

        public PKT_GS_C_CHANGE_SKIN(ref int taskId, 
                                        ref CGS_Result result, 
                                        ref ITEM_CODE code, 
                                        ref ITEM_CODE skin)
        {
            m_taskId = taskId;
            m_result = result;

            m_code = code;
            m_skin = skin;
        }

        public PKT_GS_C_CHANGE_SKIN(ref PKT_GS_C_CHANGE_SKIN rv)
        {
            m_taskId = rv.m_taskId;
            m_result = rv.m_result;

            m_code = rv.m_code;
            m_skin = rv.m_skin;
        }

        public PKT_GS_C_CHANGE_SKIN(ref PacketReader reader)
        {
            this = new PKT_GS_C_CHANGE_SKIN();
            reader.Read(out m_taskId);
            int result;
            reader.Read(out result);
            m_result = (CGS_Result)result;

            // code is read before skin. Because both are ints, swapping these reads would swap the
            // two values with no error.
            int code;
            reader.Read(out code);
            m_code = (ITEM_CODE)code;
            int skin;
            reader.Read(out skin);
            m_skin = (ITEM_CODE)skin;
        }

        public PKT_GS_C_CHANGE_SKIN(ref ContentReader reader)
        {
            this = new PKT_GS_C_CHANGE_SKIN();
            reader.Read(out m_taskId);
            int result;
            reader.Read(out result);
            m_result = (CGS_Result)result;

            int code;
            reader.Read(out code);
            m_code = (ITEM_CODE)code;
            int skin;
            reader.Read(out skin);
            m_skin = (ITEM_CODE)skin;
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            int result = (int)m_result;
            writer.Write(result);

            // Written before skin so that the reader constructors assign each value to the right
            // field.
            int code = (int)m_code;
            writer.Write(code);
            int skin = (int)m_skin;
            writer.Write(skin);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            int result = (int)m_result;
            writer.Write(result);
            
            int code = (int)m_code;
            writer.Write(code);
            int skin = (int)m_skin;
            writer.Write(skin);
        }
    }

    /// <summary>
    /// 개인상점 목록을 가져옴
    /// </summary>
    public struct PKT_GS_C_GET_PERSON_SHOP_LIST : IPKT
    {
        /// <summary>
        /// The wire layout is taskId, result as an int, refreshTime, then the null flag and, when
        /// present, the product count and entries.
        /// </summary>
        public int m_taskId;
        public CGS_Result m_result; // success/failed
        public System.DateTime m_refreshTime;
        /// <summary>
        /// May be null, and is encoded with the same 0/1 byte flag and int count as the other lists
        /// here.
        /// </summary>
        public List<ShopProductInfo> m_productList;

        public PKT_GS_C_GET_PERSON_SHOP_LIST(ref int taskId, ref CGS_Result result,
            ref System.DateTime refreshTime, List<ShopProductInfo> productList)
        {
            m_taskId = taskId;
            m_result = result;
            m_refreshTime = refreshTime;
            // Stores the list reference, so the caller and the packet share one list.
            m_productList = productList;
        }

        public PKT_GS_C_GET_PERSON_SHOP_LIST(ref PKT_GS_C_GET_PERSON_SHOP_LIST rv)
        {
            m_taskId = rv.m_taskId;
            m_result = rv.m_result;
            m_refreshTime = rv.m_refreshTime;
            m_productList = rv.m_productList;
        }

        public PKT_GS_C_GET_PERSON_SHOP_LIST(ref PacketReader reader)
        {
            this = new PKT_GS_C_GET_PERSON_SHOP_LIST();
            reader.Read(out m_taskId);
            int result;
            reader.Read(out result);
            m_result = (CGS_Result)result;
            // refreshTime comes before the list flag, so it has to be read here, not after the
            // list.
            reader.Read(out m_refreshTime);
            byte isNull6;
            reader.Read(out isNull6);
            // 0 means a list follows. Any other flag value leaves the list null with nothing more
            // read.
            if (isNull6 == 0)
            {
                m_productList = new List<ShopProductInfo>();
                int length1 = 0;
                // A count of 0 or less gives an empty, non-null list.
                reader.Read(out length1);
                for (int i = 0; i < length1; ++i)
                {
                    ShopProductInfo temp = new ShopProductInfo();
                    temp.Deserialize(ref reader);
                    m_productList.Add(temp);
                }
            }
            else
                m_productList = null;
        }

        public PKT_GS_C_GET_PERSON_SHOP_LIST(ref ContentReader reader)
        {
            this = new PKT_GS_C_GET_PERSON_SHOP_LIST();
            reader.Read(out m_taskId);
            int result;
            reader.Read(out result);
            m_result = (CGS_Result)result;
            reader.Read(out m_refreshTime);
            byte isNull6;
            reader.Read(out isNull6);
            if (isNull6 == 0)
            {
                m_productList = new List<ShopProductInfo>();
                int length1 = 0;
                reader.Read(out length1);
                for (int i = 0; i < length1; ++i)
                {
                    ShopProductInfo temp = new ShopProductInfo();
                    temp.Deserialize(ref reader);
                    m_productList.Add(temp);
                }
            }
            else
                m_productList = null;
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            int result = (int)m_result;
            writer.Write(result);
            writer.Write(m_refreshTime);
            // For example, three products write 0, 3 and then three entries. A null list writes
            // only 1.
            if (m_productList != null)
            {
                byte isNull6 = 0;
                writer.Write(isNull6);
                int length1 = m_productList.Count;
                writer.Write(length1);
                for (int i = 0; i < length1; ++i)
                    m_productList[i].Serialize(ref writer);
            }
            else
            {
                byte isNull6 = 1;
                writer.Write(isNull6);
            }
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            int result = (int)m_result;
            writer.Write(result);
            // Same order as the PacketWriter overload: refreshTime, then the flagged list.
            writer.Write(m_refreshTime);
            if (m_productList != null)
            {
                byte isNull6 = 0;
                writer.Write(isNull6);
                int length1 = m_productList.Count;
                writer.Write(length1);
                for (int i = 0; i < length1; ++i)
                    m_productList[i].Serialize(ref writer);
            }
            else
            {
                byte isNull6 = 1;
                writer.Write(isNull6);
            }
        }
    }

    /// <summary>
    /// 개인상점 물품 구매
    /// </summary>
    public struct PKT_GS_C_BUY_SHOP : IPKT
    {
        /// <summary>
        /// The wire layout is taskId, result, lastGold, lastGem, lastBonusGem, flagged result item
        /// list, product, then flagged reward list.
        /// </summary>
        public int m_taskId;
        public CGS_Result m_result;
        /// <summary>
        /// Three int balances written back to back after result, in the order gold, gem, bonus gem.
        /// </summary>
        public int m_lastGold;
        public int m_lastGem;
        public int m_lastBonusGem;
        public List<InventoryItem> m_resultItemList; // 상품 구매시 추가된 아이템
        /// <summary>
        /// Always serialized, with no null flag, between the two lists.
        /// </summary>
        public ShopProductInfo m_product; // 구매된 상품 정보
        public List<ItemRewardInfo> m_getItemList; // 상품 구매로 얻은 아이템

        /// <summary>
        /// The two lists are stored by reference. taskId, result, the balances and the product are
        /// passed by ref and copied into fields.
        /// </summary>
        public PKT_GS_C_BUY_SHOP(ref int taskId, ref CGS_Result result, ref int lastGold, ref int lastGem, ref int lastBonusGem, 
            List<InventoryItem> resultItemList, ref ShopProductInfo product, List<ItemRewardInfo> getItemList)
        {
            m_taskId = taskId;
            m_result = result;
            m_lastGold = lastGold;
            m_lastGem = lastGem;
            m_lastBonusGem = lastBonusGem;
            m_resultItemList = resultItemList;
            m_product = product;
            m_getItemList = getItemList;
        }

        /// <summary>
        /// Copies values for the scalars and the product, but shares both list references with rv.
        /// </summary>
        public PKT_GS_C_BUY_SHOP(ref PKT_GS_C_BUY_SHOP rv)
        {
            m_taskId = rv.m_taskId;
            m_result = rv.m_result;
            m_lastGold = rv.m_lastGold;
            m_lastGem = rv.m_lastGem;
            m_lastBonusGem = rv.m_lastBonusGem;
            m_resultItemList = rv.m_resultItemList;
            m_product = rv.m_product;
            m_getItemList = rv.m_getItemList;
        }

        public PKT_GS_C_BUY_SHOP(ref PacketReader reader)
        {
            // Default-initialises the struct so the out reads and the product's in-place
            // Deserialize can run.
            this = new PKT_GS_C_BUY_SHOP();
            reader.Read(out m_taskId);
            int result;
            reader.Read(out result);
            m_result = (CGS_Result)result;
            reader.Read(out m_lastGold);
            reader.Read(out m_lastGem);
            reader.Read(out m_lastBonusGem);
            byte isNull6;
            reader.Read(out isNull6);
            // The first list flag: 0 means a count and items follow, and any other value leaves
            // the list null.
            if (isNull6 == 0)
            {
                m_resultItemList = new List<InventoryItem>();
                int length1 = 0;
                // A count of 0 or less gives an empty, non-null item list.
                reader.Read(out length1);
                for (int i = 0; i < length1; ++i)
                {
                    InventoryItem temp = new InventoryItem();
                    temp.Deserialize(ref reader);
                    m_resultItemList.Add(temp);
                }
            }
            else
                m_resultItemList = null;
            // The product sits between the two lists with no flag of its own, so it is always
            // read, even when the first list was null.
            m_product.Deserialize(ref reader);
            byte isNull8;
            reader.Read(out isNull8);
            // The second list has its own flag, independent of the first.
            if (isNull8 == 0)
            {
                m_getItemList = new List<ItemRewardInfo>();
                int length2 = 0;
                // A separate count for the reward list, read only when its flag is 0.
                reader.Read(out length2);
                for (int i = 0; i < length2; ++i)
                {
                    ItemRewardInfo temp = new ItemRewardInfo();
                    temp.Deserialize(ref reader);
                    m_getItemList.Add(temp);
                }
            }
            else
                m_getItemList = null;
        }

        public PKT_GS_C_BUY_SHOP(ref ContentReader reader)
        {
            this = new PKT_GS_C_BUY_SHOP();
            reader.Read(out m_taskId);
            int result;
            reader.Read(out result);
            m_result = (CGS_Result)result;
            reader.Read(out m_lastGold);
            reader.Read(out m_lastGem);
            reader.Read(out m_lastBonusGem);
            byte isNull6;
            reader.Read(out isNull6);
            if (isNull6 == 0)
            {
                m_resultItemList = new List<InventoryItem>();
                int length1 = 0;
                reader.Read(out length1);
                for (int i = 0; i < length1; ++i)
                {
                    InventoryItem temp = new InventoryItem();
                    temp.Deserialize(ref reader);
                    m_resultItemList.Add(temp);
                }
            }
            else
                m_resultItemList = null;
            // As in the PacketReader constructor, the product is read between the two flagged
            // lists.
            m_product.Deserialize(ref reader);
            byte isNull8;
            reader.Read(out isNull8);
            if (isNull8 == 0)
            {
                m_getItemList = new List<ItemRewardInfo>();
                int length2 = 0;
                reader.Read(out length2);
                for (int i = 0; i < length2; ++i)
                {
                    ItemRewardInfo temp = new ItemRewardInfo();
                    temp.Deserialize(ref reader);
                    m_getItemList.Add(temp);
                }
            }
            else
                m_getItemList = null;
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            int result = (int)m_result;
            writer.Write(result);
            writer.Write(m_lastGold);
            writer.Write(m_lastGem);
            writer.Write(m_lastBonusGem);
            // For example, a null result list and a reward list with one entry write 1, the
            // product, then 0, 1 and that entry.
            if (m_resultItemList != null)
            {
                byte isNull6 = 0;
                writer.Write(isNull6);
                int length1 = m_resultItemList.Count;
                writer.Write(length1);
                for (int i = 0; i < length1; ++i)
                    m_resultItemList[i].Serialize(ref writer);
            }
            else
            {
                byte isNull6 = 1;
                writer.Write(isNull6);
            }
            // Always written, so a reader must read it right after the first list's data whether
            // or not that list was null.
            m_product.Serialize(ref writer);
            // The second flag is written independently, so either list can be null without
            // affecting the other.
            if (m_getItemList != null)
            {
                byte isNull8 = 0;
                writer.Write(isNull8);
                int length2 = m_getItemList.Count;
                writer.Write(length2);
                for (int i = 0; i < length2; ++i)
                    m_getItemList[i].Serialize(ref writer);
            }
            else
            {
                byte isNull8 = 1;
                writer.Write(isNull8);
            }
        }

        /// <summary>
        /// ContentWriter twin. Its order must match the ContentReader constructor: balances, first
        /// list, product, second list.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            int result = (int)m_result;
            writer.Write(result);
            writer.Write(m_lastGold);
            writer.Write(m_lastGem);
            writer.Write(m_lastBonusGem);
            if (m_resultItemList != null)
            {
                byte isNull6 = 0;
                writer.Write(isNull6);
                int length1 = m_resultItemList.Count;
                writer.Write(length1);
                for (int i = 0; i < length1; ++i)
                    m_resultItemList[i].Serialize(ref writer);
            }
            else
            {
                byte isNull6 = 1;
                writer.Write(isNull6);
            }
            m_product.Serialize(ref writer);
            if (m_getItemList != null)
            {
                byte isNull8 = 0;
                writer.Write(isNull8);
                int length2 = m_getItemList.Count;
                writer.Write(length2);
                for (int i = 0; i < length2; ++i)
                    m_getItemList[i].Serialize(ref writer);
            }
            else
            {
                byte isNull8 = 1;
                writer.Write(isNull8);
            }
        }
    }
}
