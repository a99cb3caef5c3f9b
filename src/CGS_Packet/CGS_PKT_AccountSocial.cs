/*
 * Defines fixed-layout message structs that copy a handful of fields to and from a binary stream,
 * covering in-app purchase and billing results, server time, clan lists and applications, season
 * checks, player profiles, game escape, score sync and friend recommendations. Each struct can be
 * built from its field values, copied from another instance, read from a PacketReader or
 * ContentReader, or written to a PacketWriter or ContentWriter. Each reading constructor must
 * consume fields in the same order and width that the matching Serialize writes them, or every
 * field after the first mismatch is misread. Enums cross the wire as plain integers, and lists
 * carry a presence byte ahead of their count and elements.
 */
using System;
using System.Collections.Generic;
using TalnoLia;

namespace CGS_Packet
{
    /// <summary>
    /// Carries the outcome of an in-app purchase request: the task id and result code, then the
    /// purchase id and the shop code it applies to.
    /// </summary>
    public struct PKT_GS_C_GOOGLE_INAPP_PURCHASE : IPKT
    {
        /// <summary>
        /// Echoes the id of the request this reply answers, so the receiver can match it to the
        /// call it made; it is always the first value on the wire.
        /// </summary>
        public int m_taskId;
        /// <summary>
        /// Stored as the enum but sent as its int value, so both ends need the same numbering for
        /// CGS_Result.
        /// </summary>
        public TypeDefine.CGS_Result m_result;
        public long m_purchaseID;
        public TypeDefine.SHOP_CODE m_shopCode;

        /// <summary>
        /// The ref parameters are only read and copied into fields, so callers must pass assignable
        /// variables rather than literals, and later changes to those variables do not reach the
        /// struct.
        /// </summary>
        public PKT_GS_C_GOOGLE_INAPP_PURCHASE(ref int taskId, ref TypeDefine.CGS_Result result, ref long purchaseID, ref TypeDefine.SHOP_CODE shopCode)
        {
            m_taskId = taskId;
            m_result = result;
            m_purchaseID = purchaseID;
            m_shopCode = shopCode;
        }

        /// <summary>
        /// Copies field by field; all four fields are value types, so the new struct does not
        /// depend on the source afterwards.
        /// </summary>
        public PKT_GS_C_GOOGLE_INAPP_PURCHASE(ref PKT_GS_C_GOOGLE_INAPP_PURCHASE rv)
        {
            m_taskId = rv.m_taskId;
            m_result = rv.m_result;
            m_purchaseID = rv.m_purchaseID;
            m_shopCode = rv.m_shopCode;
        }

        /// <summary>
        /// Reads fields in the exact order Serialize(ref PacketWriter) writes them: taskId, result
        /// as int, purchaseID as long, shopCode as int.
        /// </summary>
        public PKT_GS_C_GOOGLE_INAPP_PURCHASE(ref PacketReader reader)
        {
            // Zeroes every field before reading, which satisfies the struct rule that all fields
            // be assigned and leaves any field the stream does not fill at its default.
            this = new PKT_GS_C_GOOGLE_INAPP_PURCHASE();
            // The enum is read into an int first and then cast, because the reader reads primitive
            // types; the cast does not check that the value is a defined CGS_Result member.
            reader.Read(out m_taskId);            {
                int buffer;
                reader.Read(out buffer);
                m_result = (TypeDefine.CGS_Result)buffer;
            }
            reader.Read(out m_purchaseID);            {
                int buffer;
                reader.Read(out buffer);
                m_shopCode = (TypeDefine.SHOP_CODE)buffer;
            }
        }

        /// <summary>
        /// Same layout as the PacketReader constructor; both readers and both Serialize overloads
        /// must be changed together to keep the formats in step.
        /// </summary>
        public PKT_GS_C_GOOGLE_INAPP_PURCHASE(ref ContentReader reader)      
        {
            this = new PKT_GS_C_GOOGLE_INAPP_PURCHASE();
            reader.Read(out m_taskId);            {
                int buffer;
                reader.Read(out buffer);
                m_result = (TypeDefine.CGS_Result)buffer;
            }
            reader.Read(out m_purchaseID);            {
                int buffer;
                reader.Read(out buffer);
                m_shopCode = (TypeDefine.SHOP_CODE)buffer;
            }
        }

        /// <summary>
        /// For taskId 7, result value 0, purchaseID 1001 and shopCode value 2, the writer receives
        /// int 7, int 0, long 1001, int 2, in that order.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);            {
                // Writing the enum through an int keeps its wire width fixed at the width of int
                // regardless of the enum's declared underlying type.
                int buffer = (int)m_result;
                writer.Write(buffer);
            }
            writer.Write(m_purchaseID);            {
                int buffer = (int)m_shopCode;
                writer.Write(buffer);
            }
        }

        /// <summary>
        /// Mirrors the PacketWriter overload value for value so a ContentReader can read what this
        /// writes.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);            {
                int buffer = (int)m_result;
                writer.Write(buffer);
            }
            writer.Write(m_purchaseID);            {
                int buffer = (int)m_shopCode;
                writer.Write(buffer);
            }
        }
    }
    /// <summary>
    /// Carries the outcome of a billing verification; the layout matches the in-app purchase reply
    /// except that no purchase id sits between the result and the shop code.
    /// </summary>
    public struct PKT_GS_C_VERIFY_GOOGLE_BILLING : IPKT
    {
        public int m_taskId;
        public TypeDefine.CGS_Result m_result;
        public TypeDefine.SHOP_CODE m_shopCode;

        public PKT_GS_C_VERIFY_GOOGLE_BILLING(ref int taskId, ref TypeDefine.CGS_Result result, ref TypeDefine.SHOP_CODE shopCode)
        {
            m_taskId = taskId;
            m_result = result;
            m_shopCode = shopCode;
        }

        public PKT_GS_C_VERIFY_GOOGLE_BILLING(ref PKT_GS_C_VERIFY_GOOGLE_BILLING rv)
        {
            m_taskId = rv.m_taskId;
            m_result = rv.m_result;
            m_shopCode = rv.m_shopCode;
        }

        /// <summary>
        /// Reads taskId, result and shopCode back to back; reading a purchase id here as in the
        /// purchase reply would shift the shop code out of place.
        /// </summary>
        public PKT_GS_C_VERIFY_GOOGLE_BILLING(ref PacketReader reader)
        {
            this = new PKT_GS_C_VERIFY_GOOGLE_BILLING();
            reader.Read(out m_taskId);            {
                int buffer;
                reader.Read(out buffer);
                m_result = (TypeDefine.CGS_Result)buffer;
            }            {
                int buffer;
                reader.Read(out buffer);
                m_shopCode = (TypeDefine.SHOP_CODE)buffer;
            }
        }

        public PKT_GS_C_VERIFY_GOOGLE_BILLING(ref ContentReader reader)      
        {
            this = new PKT_GS_C_VERIFY_GOOGLE_BILLING();
            reader.Read(out m_taskId);            {
                int buffer;
                reader.Read(out buffer);
                m_result = (TypeDefine.CGS_Result)buffer;
            }            {
                int buffer;
                reader.Read(out buffer);
                m_shopCode = (TypeDefine.SHOP_CODE)buffer;
            }
        }

        /// <summary>
        /// Writes three values: taskId as int, result as int, shopCode as int.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);            {
                int buffer = (int)m_result;
                writer.Write(buffer);
            }            {
                int buffer = (int)m_shopCode;
                writer.Write(buffer);
            }
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);            {
                int buffer = (int)m_result;
                writer.Write(buffer);
            }            {
                int buffer = (int)m_shopCode;
                writer.Write(buffer);
            }
        }
    }
    /// <summary>
    /// Carries the server's current time along with the usual task id and result code.
    /// </summary>
    public struct PKT_GS_C_GET_SERVER_TIME : IPKT
    {
        public int m_taskId;
        public TypeDefine.CGS_Result m_result;
        public DateTime m_time;

        public PKT_GS_C_GET_SERVER_TIME(ref int taskId, ref TypeDefine.CGS_Result result, ref DateTime time)
        {
            m_taskId = taskId;
            m_result = result;
            m_time = time;
        }

        public PKT_GS_C_GET_SERVER_TIME(ref PKT_GS_C_GET_SERVER_TIME rv)
        {
            m_taskId = rv.m_taskId;
            m_result = rv.m_result;
            m_time = rv.m_time;
        }

        public PKT_GS_C_GET_SERVER_TIME(ref PacketReader reader)
        {
            this = new PKT_GS_C_GET_SERVER_TIME();
            reader.Read(out m_taskId);            {
                int buffer;
                reader.Read(out buffer);
                m_result = (TypeDefine.CGS_Result)buffer;
            }
            // The DateTime is read with the reader's own DateTime overload, so its encoding is
            // whatever that reader and the matching writer agree on.
            reader.Read(out m_time);
        }

        public PKT_GS_C_GET_SERVER_TIME(ref ContentReader reader)      
        {
            this = new PKT_GS_C_GET_SERVER_TIME();
            reader.Read(out m_taskId);            {
                int buffer;
                reader.Read(out buffer);
                m_result = (TypeDefine.CGS_Result)buffer;
            }
            reader.Read(out m_time);
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);            {
                int buffer = (int)m_result;
                writer.Write(buffer);
            }
            writer.Write(m_time);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);            {
                int buffer = (int)m_result;
                writer.Write(buffer);
            }
            writer.Write(m_time);
        }
    }
    /// <summary>
    /// Returns one page of clan entries: task id, result, page number, then an optional list of
    /// ClanInfo.
    /// </summary>
    public struct PKT_GS_C_GET_CLAN_LIST : IPKT
    {
        public int m_taskId;
        public TypeDefine.CGS_Result m_result;
        public int m_page;
        /// <summary>
        /// Null and empty are kept apart on the wire: null is sent as flag 1 alone, while an empty
        /// list is sent as flag 0 and count 0.
        /// </summary>
        public List<TypeDefine.ClanInfo> m_clanList;

        /// <summary>
        /// The list is taken by reference, not copied, so the caller and the struct share the same
        /// List instance afterwards.
        /// </summary>
        public PKT_GS_C_GET_CLAN_LIST(ref int taskId, ref TypeDefine.CGS_Result result, ref int page, List<TypeDefine.ClanInfo> clanList)
        {
            m_taskId = taskId;
            m_result = result;
            m_page = page;
            m_clanList = clanList;
        }

        /// <summary>
        /// Copies the list reference rather than the elements, so adding to one struct's list is
        /// visible through the other.
        /// </summary>
        public PKT_GS_C_GET_CLAN_LIST(ref PKT_GS_C_GET_CLAN_LIST rv)
        {
            m_taskId = rv.m_taskId;
            m_result = rv.m_result;
            m_page = rv.m_page;
            m_clanList = rv.m_clanList;
        }

        public PKT_GS_C_GET_CLAN_LIST(ref PacketReader reader)
        {
            this = new PKT_GS_C_GET_CLAN_LIST();
            reader.Read(out m_taskId);            {
                int buffer;
                reader.Read(out buffer);
                m_result = (TypeDefine.CGS_Result)buffer;
            }
            // The page number comes before the list block; the list block starts with one presence
            // byte.
            reader.Read(out m_page);            {
                byte nullFlag;
                reader.Read(out nullFlag);
                // Only a flag of exactly 0 means a list follows; any other byte value is treated
                // as null and nothing more is read for this field.
                if (nullFlag == 0)
                {
                    m_clanList = new List<TypeDefine.ClanInfo>();
                    int count = 0;
                    // The count tells how many ClanInfo entries follow; a count of 0 or below
                    // skips the loop and leaves an empty list.
                    reader.Read(out count);
                    for (int i = 0; i < count; ++i)
                    {
                        TypeDefine.ClanInfo buffer = new TypeDefine.ClanInfo();
                        // Each entry reads its own fields from the same reader, advancing it past
                        // that entry before the next iteration.
                        buffer.Deserialize(ref reader);
                        m_clanList.Add(buffer);
                    }
                }
                else
                {
                    // Nothing follows a null flag, so no count is read in this branch.
                    m_clanList = null;
                }
            }
        }

        public PKT_GS_C_GET_CLAN_LIST(ref ContentReader reader)      
        {
            this = new PKT_GS_C_GET_CLAN_LIST();
            reader.Read(out m_taskId);            {
                int buffer;
                reader.Read(out buffer);
                m_result = (TypeDefine.CGS_Result)buffer;
            }
            reader.Read(out m_page);            {
                byte nullFlag;
                reader.Read(out nullFlag);
                if (nullFlag == 0)
                {
                    m_clanList = new List<TypeDefine.ClanInfo>();
                    int count = 0;
                    reader.Read(out count);
                    for (int i = 0; i < count; ++i)
                    {
                        TypeDefine.ClanInfo buffer = new TypeDefine.ClanInfo();
                        buffer.Deserialize(ref reader);
                        m_clanList.Add(buffer);
                    }
                }
                else
                {
                    m_clanList = null;
                }
            }
        }

        /// <summary>
        /// Writes taskId, result as int and page, then the list block laid out as the reading
        /// constructors expect it.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);            {
                int buffer = (int)m_result;
                writer.Write(buffer);
            }
            writer.Write(m_page);            {
                // A list of 3 clans is written as byte 0, int 3, then three ClanInfo encodings; a
                // null list is written as the single byte 1.
                if (m_clanList != null)
                {
                    byte nullFlag = 0;
                    writer.Write(nullFlag);
                    int count = m_clanList.Count;
                    writer.Write(count);
                    // Count is captured once before the loop, so it must match the list length
                    // written; changing the list during serialization would break that match.
                    for (int i = 0; i < count; ++i)
                    {
                        m_clanList[i].Serialize(ref writer);
                    }
                }
                else
                {
                    byte nullFlag = 1;
                    writer.Write(nullFlag);
                }
            }
        }

        /// <summary>
        /// Same layout as the PacketWriter overload, with each ClanInfo writing itself to the
        /// ContentWriter.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);            {
                int buffer = (int)m_result;
                writer.Write(buffer);
            }
            writer.Write(m_page);            {
                if (m_clanList != null)
                {
                    byte nullFlag = 0;
                    writer.Write(nullFlag);
                    int count = m_clanList.Count;
                    writer.Write(count);
                    for (int i = 0; i < count; ++i)
                    {
                        m_clanList[i].Serialize(ref writer);
                    }
                }
                else
                {
                    byte nullFlag = 1;
                    writer.Write(nullFlag);
                }
            }
        }
    }
    /// <summary>
    /// Carries an accept or reject decision together with a clan id; unlike most structs here it
    /// has no task id or result header, so its stream starts with the bool.
    /// </summary>
    public struct PKT_GS_C_APPLY_CLAN_APPLICATION_RESULT : IPKT
    {
        public bool m_accept;
        public long m_clanID;

        public PKT_GS_C_APPLY_CLAN_APPLICATION_RESULT(ref bool accept, ref long clanID)
        {
            m_accept = accept;
            m_clanID = clanID;
        }

        public PKT_GS_C_APPLY_CLAN_APPLICATION_RESULT(ref PKT_GS_C_APPLY_CLAN_APPLICATION_RESULT rv)
        {
            m_accept = rv.m_accept;
            m_clanID = rv.m_clanID;
        }

        public PKT_GS_C_APPLY_CLAN_APPLICATION_RESULT(ref PacketReader reader)
        {
            this = new PKT_GS_C_APPLY_CLAN_APPLICATION_RESULT();
            // Reads the bool first and the long second, matching the order both Serialize
            // overloads write them.
            reader.Read(out m_accept);
            reader.Read(out m_clanID);
        }

        public PKT_GS_C_APPLY_CLAN_APPLICATION_RESULT(ref ContentReader reader)      
        {
            this = new PKT_GS_C_APPLY_CLAN_APPLICATION_RESULT();
            reader.Read(out m_accept);
            reader.Read(out m_clanID);
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_accept);
            writer.Write(m_clanID);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_accept);
            writer.Write(m_clanID);
        }
    }
    /// <summary>
    /// Reports the season state: task id, result, season name, next season id, a new Elo score and
    /// two flags for season close and reward.
    /// </summary>
    public struct PKT_GS_C_CHECK_SEASON : IPKT
    {
        public int m_taskId;
        public TypeDefine.CGS_Result m_result;
        public string m_seasonName;
        public short m_nextSeasonID;
        /// <summary>
        /// Field types set the wire widths: the next season id is a short while the score is an
        /// int, so their order and types must match on both sides.
        /// </summary>
        public int m_newEloScore;
        public bool m_seasonClose;
        public bool m_hasReward;

        public PKT_GS_C_CHECK_SEASON(ref int taskId, ref TypeDefine.CGS_Result result, ref string seasonName, ref short nextSeasonID, ref int newEloScore, ref bool seasonClose, ref bool hasReward)
        {
            m_taskId = taskId;
            m_result = result;
            m_seasonName = seasonName;
            m_nextSeasonID = nextSeasonID;
            m_newEloScore = newEloScore;
            m_seasonClose = seasonClose;
            m_hasReward = hasReward;
        }

        public PKT_GS_C_CHECK_SEASON(ref PKT_GS_C_CHECK_SEASON rv)
        {
            m_taskId = rv.m_taskId;
            m_result = rv.m_result;
            m_seasonName = rv.m_seasonName;
            m_nextSeasonID = rv.m_nextSeasonID;
            m_newEloScore = rv.m_newEloScore;
            m_seasonClose = rv.m_seasonClose;
            m_hasReward = rv.m_hasReward;
        }

        public PKT_GS_C_CHECK_SEASON(ref PacketReader reader)
        {
            this = new PKT_GS_C_CHECK_SEASON();
            reader.Read(out m_taskId);            {
                int buffer;
                reader.Read(out buffer);
                m_result = (TypeDefine.CGS_Result)buffer;
            }
            // The string uses the reader's string overload; its length prefix and encoding come
            // from that reader and the matching writer.
            reader.Read(out m_seasonName);
            reader.Read(out m_nextSeasonID);
            reader.Read(out m_newEloScore);
            reader.Read(out m_seasonClose);
            reader.Read(out m_hasReward);
        }

        public PKT_GS_C_CHECK_SEASON(ref ContentReader reader)      
        {
            this = new PKT_GS_C_CHECK_SEASON();
            reader.Read(out m_taskId);            {
                int buffer;
                reader.Read(out buffer);
                m_result = (TypeDefine.CGS_Result)buffer;
            }
            reader.Read(out m_seasonName);
            reader.Read(out m_nextSeasonID);
            reader.Read(out m_newEloScore);
            reader.Read(out m_seasonClose);
            reader.Read(out m_hasReward);
        }

        /// <summary>
        /// Writes seven values in declaration order: taskId, result as int, seasonName,
        /// nextSeasonID, newEloScore, seasonClose, hasReward.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);            {
                int buffer = (int)m_result;
                writer.Write(buffer);
            }
            writer.Write(m_seasonName);
            writer.Write(m_nextSeasonID);
            writer.Write(m_newEloScore);
            writer.Write(m_seasonClose);
            writer.Write(m_hasReward);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);            {
                int buffer = (int)m_result;
                writer.Write(buffer);
            }
            writer.Write(m_seasonName);
            writer.Write(m_nextSeasonID);
            writer.Write(m_newEloScore);
            writer.Write(m_seasonClose);
            writer.Write(m_hasReward);
        }
    }
    /// <summary>
    /// Returns the pending applicants of a clan: task id, result, then an optional list of
    /// ClanApplicant.
    /// </summary>
    public struct PKT_GS_C_GET_CLAN_APPLICATION_LIST : IPKT
    {
        public int m_taskId;
        public TypeDefine.CGS_Result m_result;
        public List<TypeDefine.ClanApplicant> m_applicantList;
        /// <summary>
        /// The applicant list is stored by reference, while the ref arguments are copied into
        /// fields.
        /// </summary>
        public PKT_GS_C_GET_CLAN_APPLICATION_LIST(ref int taskId, ref TypeDefine.CGS_Result result, List<TypeDefine.ClanApplicant> applicantList)
        {
            m_taskId = taskId;
            m_result = result;
            m_applicantList = applicantList;
        }

        public PKT_GS_C_GET_CLAN_APPLICATION_LIST(ref PKT_GS_C_GET_CLAN_APPLICATION_LIST rv)
        {
            m_taskId = rv.m_taskId;
            m_result = rv.m_result;
            m_applicantList = rv.m_applicantList;
        }

        public PKT_GS_C_GET_CLAN_APPLICATION_LIST(ref PacketReader reader)
        {
            this = new PKT_GS_C_GET_CLAN_APPLICATION_LIST();
            reader.Read(out m_taskId);            {
                int buffer;
                reader.Read(out buffer);
                m_result = (TypeDefine.CGS_Result)buffer;
            }            {
                // The presence byte follows the result directly; there is no page number in this
                // message, unlike the clan list reply.
                byte nullFlag;
                reader.Read(out nullFlag);
                if (nullFlag == 0)
                {
                    m_applicantList = new List<TypeDefine.ClanApplicant>();
                    int count = 0;
                    reader.Read(out count);
                    for (int i = 0; i < count; ++i)
                    {
                        // A fresh instance is made for every entry before it reads itself, so each
                        // list element is separate from the others.
                        TypeDefine.ClanApplicant buffer;
                        buffer = new TypeDefine.ClanApplicant();
                        buffer.Deserialize(ref reader);
                        m_applicantList.Add(buffer);
                    }
                }
                else
                {
                    // A non-zero flag gives a null list; callers must check for null before
                    // reading Count.
                    m_applicantList = null;
                }
            }
        }

        public PKT_GS_C_GET_CLAN_APPLICATION_LIST(ref ContentReader reader)      
        {
            this = new PKT_GS_C_GET_CLAN_APPLICATION_LIST();
            reader.Read(out m_taskId);            {
                int buffer;
                reader.Read(out buffer);
                m_result = (TypeDefine.CGS_Result)buffer;
            }            {
                byte nullFlag;
                reader.Read(out nullFlag);
                if (nullFlag == 0)
                {
                    m_applicantList = new List<TypeDefine.ClanApplicant>();
                    int count = 0;
                    reader.Read(out count);
                    for (int i = 0; i < count; ++i)
                    {
                        TypeDefine.ClanApplicant buffer;
                        buffer = new TypeDefine.ClanApplicant();
                        buffer.Deserialize(ref reader);
                        m_applicantList.Add(buffer);
                    }
                }
                else
                {
                    m_applicantList = null;
                }
            }
        }

        /// <summary>
        /// Writes taskId, result as int, then a flag byte, followed by the count and every
        /// applicant only when the list is not null.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);            {
                int buffer = (int)m_result;
                writer.Write(buffer);
            }            {
                // Two applicants are written as byte 0, int 2, then each applicant's own encoding
                // in list order.
                if (m_applicantList != null)
                {
                    byte nullFlag = 0;
                    writer.Write(nullFlag);
                    int count = m_applicantList.Count;
                    writer.Write(count);
                    for (int i = 0; i < count; ++i)
                    {
                        m_applicantList[i].Serialize(ref writer);
                    }
                }
                else
                {
                    byte nullFlag = 1;
                    writer.Write(nullFlag);
                }
            }
        }

        /// <summary>
        /// Same layout as the PacketWriter overload; the two overloads must change together.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);            {
                int buffer = (int)m_result;
                writer.Write(buffer);
            }            {
                if (m_applicantList != null)
                {
                    byte nullFlag = 0;
                    writer.Write(nullFlag);
                    int count = m_applicantList.Count;
                    writer.Write(count);
                    for (int i = 0; i < count; ++i)
                    {
                        m_applicantList[i].Serialize(ref writer);
                    }
                }
                else
                {
                    byte nullFlag = 1;
                    writer.Write(nullFlag);
                }
            }
        }
    }
    /// <summary>
    /// Carries a player's profile: level, experience, nickname, the profiled player's id, Elo
    /// score, clan summary and authority, two optional lists and a profile icon id.
    /// </summary>
    public struct PKT_GS_C_GET_PROFILE : IPKT
    {
        public int m_taskId;
        public TypeDefine.CGS_Result m_result;
        public short m_playerLevel;
        public int m_exp;
        public string m_nickName;
        public long m_targetPlayer;
        public int m_eloScore;
        /// <summary>
        /// Serialized in place by its own Serialize and Deserialize, between the Elo score and the
        /// authority byte.
        /// </summary>
        public TypeDefine.ClanSummary m_clanInfo;
        /// <summary>
        /// Sent as a single byte, so any CLAN_AUTHORITY value must fit in 0 to 255; the cast keeps
        /// only the low eight bits.
        /// </summary>
        public TypeDefine.CLAN_AUTHORITY m_clanAuthority;
        public List<TypeDefine.ProfileInfo> m_profileList;
        public List<TypeDefine.PresetSlotInfo> m_presetList;
        public short m_profileIcon;

        /// <summary>
        /// The two lists are taken by reference and shared with the caller; all other arguments are
        /// copied out of their ref variables.
        /// </summary>
        public PKT_GS_C_GET_PROFILE(ref int taskId, ref TypeDefine.CGS_Result result, ref short playerLevel, ref int exp, ref string nickName, ref long targetPlayer, ref int eloScore, ref TypeDefine.ClanSummary clanInfo, ref TypeDefine.CLAN_AUTHORITY clanAuthority, List<TypeDefine.ProfileInfo> profileList, List<TypeDefine.PresetSlotInfo> presetList, ref short profileIcon)
        {
            m_taskId = taskId;
            m_result = result;
            m_playerLevel = playerLevel;
            m_exp = exp;
            m_nickName = nickName;
            m_targetPlayer = targetPlayer;
            m_eloScore = eloScore;
            m_clanInfo = clanInfo;
            m_clanAuthority = clanAuthority;
            m_profileList = profileList;
            m_presetList = presetList;
            m_profileIcon = profileIcon;
        }

        /// <summary>
        /// A shallow copy: the profile and preset lists and the m_clanInfo value are assigned
        /// as-is, so any list is shared between the two structs.
        /// </summary>
        public PKT_GS_C_GET_PROFILE(ref PKT_GS_C_GET_PROFILE rv)
        {
            m_taskId = rv.m_taskId;
            m_result = rv.m_result;
            m_playerLevel = rv.m_playerLevel;
            m_exp = rv.m_exp;
            m_nickName = rv.m_nickName;
            m_targetPlayer = rv.m_targetPlayer;
            m_eloScore = rv.m_eloScore;
            m_clanInfo = rv.m_clanInfo;
            m_clanAuthority = rv.m_clanAuthority;
            m_profileList = rv.m_profileList;
            m_presetList = rv.m_presetList;
            m_profileIcon = rv.m_profileIcon;
        }

        /// <summary>
        /// Reads twelve values in order, with the clan summary, the authority byte and two
        /// flag-prefixed lists in the middle and the icon id last.
        /// </summary>
        public PKT_GS_C_GET_PROFILE(ref PacketReader reader)
        {
            this = new PKT_GS_C_GET_PROFILE();
            reader.Read(out m_taskId);            {
                int buffer;
                reader.Read(out buffer);
                m_result = (TypeDefine.CGS_Result)buffer;
            }
            reader.Read(out m_playerLevel);
            reader.Read(out m_exp);
            reader.Read(out m_nickName);
            reader.Read(out m_targetPlayer);
            reader.Read(out m_eloScore);
            // The clan summary reads its own fields at this point in the stream; its layout must
            // match ClanSummary.Serialize or the later fields are misread.
            m_clanInfo.Deserialize(ref reader);            {
                byte buffer;
                // Read as a byte, not an int, to match the byte the writers emit for this enum.
                reader.Read(out buffer);
                m_clanAuthority = (TypeDefine.CLAN_AUTHORITY)buffer;
            }            {
                // First of two list blocks, each with its own presence byte and count, so the
                // profile and preset lists can each be null independently.
                byte nullFlag;
                reader.Read(out nullFlag);
                if (nullFlag == 0)
                {
                    m_profileList = new List<TypeDefine.ProfileInfo>();
                    int count = 0;
                    reader.Read(out count);
                    for (int i = 0; i < count; ++i)
                    {
                        TypeDefine.ProfileInfo buffer;
                        buffer = new TypeDefine.ProfileInfo();
                        buffer.Deserialize(ref reader);
                        m_profileList.Add(buffer);
                    }
                }
                else
                {
                    m_profileList = null;
                }
            }            {
                // The preset list block starts right after the last profile entry, so a wrong
                // count in the first block shifts everything after it.
                byte nullFlag;
                reader.Read(out nullFlag);
                if (nullFlag == 0)
                {
                    m_presetList = new List<TypeDefine.PresetSlotInfo>();
                    int count = 0;
                    reader.Read(out count);
                    for (int i = 0; i < count; ++i)
                    {
                        TypeDefine.PresetSlotInfo buffer;
                        buffer = new TypeDefine.PresetSlotInfo();
                        buffer.Deserialize(ref reader);
                        m_presetList.Add(buffer);
                    }
                }
                else
                {
                    m_presetList = null;
                }
            }
            // The icon id is the last value, read only after both list blocks, which may be of any
            // length.
            reader.Read(out m_profileIcon);
        }

        public PKT_GS_C_GET_PROFILE(ref ContentReader reader)      
        {
            // Same twelve-value layout as the PacketReader constructor.
            this = new PKT_GS_C_GET_PROFILE();
            reader.Read(out m_taskId);            {
                int buffer;
                reader.Read(out buffer);
                m_result = (TypeDefine.CGS_Result)buffer;
            }
            reader.Read(out m_playerLevel);
            reader.Read(out m_exp);
            reader.Read(out m_nickName);
            reader.Read(out m_targetPlayer);
            reader.Read(out m_eloScore);
            m_clanInfo.Deserialize(ref reader);            {
                byte buffer;
                reader.Read(out buffer);
                m_clanAuthority = (TypeDefine.CLAN_AUTHORITY)buffer;
            }            {
                byte nullFlag;
                reader.Read(out nullFlag);
                if (nullFlag == 0)
                {
                    m_profileList = new List<TypeDefine.ProfileInfo>();
                    int count = 0;
                    reader.Read(out count);
                    for (int i = 0; i < count; ++i)
                    {
                        TypeDefine.ProfileInfo buffer;
                        buffer = new TypeDefine.ProfileInfo();
                        buffer.Deserialize(ref reader);
                        m_profileList.Add(buffer);
                    }
                }
                else
                {
                    m_profileList = null;
                }
            }            {
                byte nullFlag;
                reader.Read(out nullFlag);
                if (nullFlag == 0)
                {
                    m_presetList = new List<TypeDefine.PresetSlotInfo>();
                    int count = 0;
                    reader.Read(out count);
                    for (int i = 0; i < count; ++i)
                    {
                        TypeDefine.PresetSlotInfo buffer;
                        buffer = new TypeDefine.PresetSlotInfo();
                        buffer.Deserialize(ref reader);
                        m_presetList.Add(buffer);
                    }
                }
                else
                {
                    m_presetList = null;
                }
            }
            reader.Read(out m_profileIcon);
        }

        /// <summary>
        /// With both lists null, the tail after the clan summary is: authority byte, byte 1, byte
        /// 1, then the short icon id.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);            {
                int buffer = (int)m_result;
                writer.Write(buffer);
            }
            writer.Write(m_playerLevel);
            writer.Write(m_exp);
            writer.Write(m_nickName);
            writer.Write(m_targetPlayer);
            writer.Write(m_eloScore);
            m_clanInfo.Serialize(ref writer);            {
                // Narrows the enum to a byte to match the byte read back by the reading
                // constructors.
                byte buffer = (byte)m_clanAuthority;
                writer.Write(buffer);
            }            {
                if (m_profileList != null)
                {
                    byte nullFlag = 0;
                    writer.Write(nullFlag);
                    int count = m_profileList.Count;
                    writer.Write(count);
                    for (int i = 0; i < count; ++i)
                    {
                        m_profileList[i].Serialize(ref writer);
                    }
                }
                else
                {
                    byte nullFlag = 1;
                    writer.Write(nullFlag);
                }
            }            {
                // The preset block is written after the whole profile block, matching the order of
                // the reading constructors.
                if (m_presetList != null)
                {
                    byte nullFlag = 0;
                    writer.Write(nullFlag);
                    int count = m_presetList.Count;
                    writer.Write(count);
                    for (int i = 0; i < count; ++i)
                    {
                        m_presetList[i].Serialize(ref writer);
                    }
                }
                else
                {
                    byte nullFlag = 1;
                    writer.Write(nullFlag);
                }
            }
            // Written last, so it always follows the variable-length list blocks.
            writer.Write(m_profileIcon);
        }

        /// <summary>
        /// Same layout as the PacketWriter overload, value for value.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);            {
                int buffer = (int)m_result;
                writer.Write(buffer);
            }
            writer.Write(m_playerLevel);
            writer.Write(m_exp);
            writer.Write(m_nickName);
            writer.Write(m_targetPlayer);
            writer.Write(m_eloScore);
            m_clanInfo.Serialize(ref writer);            {
                byte buffer = (byte)m_clanAuthority;
                writer.Write(buffer);
            }            {
                if (m_profileList != null)
                {
                    byte nullFlag = 0;
                    writer.Write(nullFlag);
                    int count = m_profileList.Count;
                    writer.Write(count);
                    for (int i = 0; i < count; ++i)
                    {
                        m_profileList[i].Serialize(ref writer);
                    }
                }
                else
                {
                    byte nullFlag = 1;
                    writer.Write(nullFlag);
                }
            }            {
                if (m_presetList != null)
                {
                    byte nullFlag = 0;
                    writer.Write(nullFlag);
                    int count = m_presetList.Count;
                    writer.Write(count);
                    for (int i = 0; i < count; ++i)
                    {
                        m_presetList[i].Serialize(ref writer);
                    }
                }
                else
                {
                    byte nullFlag = 1;
                    writer.Write(nullFlag);
                }
            }
            writer.Write(m_profileIcon);
        }
    }
    /// <summary>
    /// Carries only the task id and result of a game-escape request; the struct has no other
    /// fields.
    /// </summary>
    public struct PKT_GS_C_ESCAPE_GAME : IPKT
    {
        public int m_taskId;
        public TypeDefine.CGS_Result m_result;

        public PKT_GS_C_ESCAPE_GAME(ref int taskId, ref TypeDefine.CGS_Result result)
        {
            m_taskId = taskId;
            m_result = result;
        }

        public PKT_GS_C_ESCAPE_GAME(ref PKT_GS_C_ESCAPE_GAME rv)
        {
            m_taskId = rv.m_taskId;
            m_result = rv.m_result;
        }

        /// <summary>
        /// Reads two values: the int task id and the result as an int cast to CGS_Result.
        /// </summary>
        public PKT_GS_C_ESCAPE_GAME(ref PacketReader reader)
        {
            this = new PKT_GS_C_ESCAPE_GAME();
            reader.Read(out m_taskId);            {
                int buffer;
                reader.Read(out buffer);
                m_result = (TypeDefine.CGS_Result)buffer;
            }
        }

        public PKT_GS_C_ESCAPE_GAME(ref ContentReader reader)      
        {
            this = new PKT_GS_C_ESCAPE_GAME();
            reader.Read(out m_taskId);            {
                int buffer;
                reader.Read(out buffer);
                m_result = (TypeDefine.CGS_Result)buffer;
            }
        }

        /// <summary>
        /// Writes the same two ints the reading constructors expect.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);            {
                int buffer = (int)m_result;
                writer.Write(buffer);
            }
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);            {
                int buffer = (int)m_result;
                writer.Write(buffer);
            }
        }
    }
    /// <summary>
    /// Pushes one player's Elo score with a social type; like the clan decision message it has no
    /// task id or result header.
    /// </summary>
    public struct PKT_GS_C_SOCIAL_ELO_SCORE_SYNC : IPKT
    {
        public long m_playerID;
        public int m_eloScore;
        /// <summary>
        /// Sent as one byte after the score, so SOCIAL_TYPE values must fit in a byte.
        /// </summary>
        public TypeDefine.SOCIAL_TYPE m_type;

        public PKT_GS_C_SOCIAL_ELO_SCORE_SYNC(ref long playerID, ref int eloScore, ref TypeDefine.SOCIAL_TYPE type)
        {
            m_playerID = playerID;
            m_eloScore = eloScore;
            m_type = type;
        }

        public PKT_GS_C_SOCIAL_ELO_SCORE_SYNC(ref PKT_GS_C_SOCIAL_ELO_SCORE_SYNC rv)
        {
            m_playerID = rv.m_playerID;
            m_eloScore = rv.m_eloScore;
            m_type = rv.m_type;
        }

        public PKT_GS_C_SOCIAL_ELO_SCORE_SYNC(ref PacketReader reader)
        {
            this = new PKT_GS_C_SOCIAL_ELO_SCORE_SYNC();
            reader.Read(out m_playerID);
            // Reads the long player id, then the int score, then the type byte.
            reader.Read(out m_eloScore);            {
                byte buffer;
                reader.Read(out buffer);
                m_type = (TypeDefine.SOCIAL_TYPE)buffer;
            }
        }

        public PKT_GS_C_SOCIAL_ELO_SCORE_SYNC(ref ContentReader reader)      
        {
            this = new PKT_GS_C_SOCIAL_ELO_SCORE_SYNC();
            reader.Read(out m_playerID);
            reader.Read(out m_eloScore);            {
                byte buffer;
                reader.Read(out buffer);
                m_type = (TypeDefine.SOCIAL_TYPE)buffer;
            }
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_playerID);
            writer.Write(m_eloScore);            {
                // Narrows the enum to a byte, matching the byte read back by the reading
                // constructors.
                byte buffer = (byte)m_type;
                writer.Write(buffer);
            }
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_playerID);
            writer.Write(m_eloScore);            {
                byte buffer = (byte)m_type;
                writer.Write(buffer);
            }
        }
    }
    /// <summary>
    /// Holds one optional list of FriendInfo entries and nothing else, so the stream starts with
    /// the presence byte.
    /// </summary>
    public struct PKT_GS_C_RECOMMAND_FRIEND_LIST : IPKT
    {
        public List<TypeDefine.FriendInfo> m_recommandList;

        /// <summary>
        /// Stores the caller's list itself; later changes the caller makes to it show up when the
        /// struct is serialized.
        /// </summary>
        public PKT_GS_C_RECOMMAND_FRIEND_LIST(List<TypeDefine.FriendInfo> recommandList)
        {
            m_recommandList = recommandList;
        }

        public PKT_GS_C_RECOMMAND_FRIEND_LIST(ref PKT_GS_C_RECOMMAND_FRIEND_LIST rv)
        {
            m_recommandList = rv.m_recommandList;
        }

        public PKT_GS_C_RECOMMAND_FRIEND_LIST(ref PacketReader reader)
        {
            // After zeroing the struct, the whole message is one list block: a flag byte, then,
            // when the flag is 0, a count and that many entries.
            this = new PKT_GS_C_RECOMMAND_FRIEND_LIST();            {
                byte nullFlag;
                reader.Read(out nullFlag);
                // Any flag other than 0 leaves the list null, so a message with only byte 1
                // decodes to a null list.
                if (nullFlag == 0)
                {
                    m_recommandList = new List<TypeDefine.FriendInfo>();
                    int count = 0;
                    reader.Read(out count);
                    for (int i = 0; i < count; ++i)
                    {
                        // Each entry is read into its own new FriendInfo before being added,
                        // keeping entries separate.
                        TypeDefine.FriendInfo buffer = new TypeDefine.FriendInfo();
                        buffer.Deserialize(ref reader);
                        m_recommandList.Add(buffer);
                    }
                }
                else
                {
                    m_recommandList = null;
                }
            }
        }

        public PKT_GS_C_RECOMMAND_FRIEND_LIST(ref ContentReader reader)      
        {
            this = new PKT_GS_C_RECOMMAND_FRIEND_LIST();            {
                byte nullFlag;
                reader.Read(out nullFlag);
                if (nullFlag == 0)
                {
                    m_recommandList = new List<TypeDefine.FriendInfo>();
                    int count = 0;
                    reader.Read(out count);
                    for (int i = 0; i < count; ++i)
                    {
                        TypeDefine.FriendInfo buffer = new TypeDefine.FriendInfo();
                        buffer.Deserialize(ref reader);
                        m_recommandList.Add(buffer);
                    }
                }
                else
                {
                    m_recommandList = null;
                }
            }
        }

        /// <summary>
        /// A null list writes the single byte 1; an empty list writes byte 0 then int 0.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            {
                if (m_recommandList != null)
                {
                    byte nullFlag = 0;
                    writer.Write(nullFlag);
                    int count = m_recommandList.Count;
                    writer.Write(count);
                    for (int i = 0; i < count; ++i)
                    {
                        // Each entry writes itself in list order, which is the order the reading
                        // constructors add them back.
                        m_recommandList[i].Serialize(ref writer);
                    }
                }
                else
                {
                    byte nullFlag = 1;
                    writer.Write(nullFlag);
                }
            }
        }

        /// <summary>
        /// Same single-block layout as the PacketWriter overload.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {
            {
                if (m_recommandList != null)
                {
                    byte nullFlag = 0;
                    writer.Write(nullFlag);
                    int count = m_recommandList.Count;
                    writer.Write(count);
                    for (int i = 0; i < count; ++i)
                    {
                        m_recommandList[i].Serialize(ref writer);
                    }
                }
                else
                {
                    byte nullFlag = 1;
                    writer.Write(nullFlag);
                }
            }
        }
    }
}
