/*
 * Eight IPKT packet structs, each turning a fixed sequence of fields into writer calls and back
 * again. Every struct has a field-by-field constructor, a copy constructor, a pair of reading
 * constructors for PacketReader and ContentReader, and a matching pair of Serialize overloads.
 * Within each pair the two members run the same steps, so both reader and writer types see the
 * same layout. The wire format is nothing but field order: a reading constructor must consume
 * values in exactly the order and width that Serialize produces them. Nested values such as
 * ObjectInfo, Vector3D and the target info types read and write themselves through their own
 * Deserialize and Serialize. Enum fields travel as plain integers whose width is set by the
 * temporary used: int for result, item and buff codes, and byte for action codes and action types.
 */
using System.Collections.Generic;
using TypeDefine;
using TalnoLia;
using Ionic.Zlib;

namespace RenleVex
{
    /// <summary>
    /// Carries a result, actor id, action code, item code, remaining cool time and level, with no
    /// ObjectInfo. The wire order is result (int), actor id, action code (byte), item (int), cool
    /// time, then level.
    /// </summary>
    public struct PKT_HS_C_CAST_ACTION : IPKT
    {
        public ELRATIA_Result m_result;
        public ushort m_actorId;
        public ACTION_CODE m_actionCode;
        public ITEM_CODE m_actionItem;
        public ushort m_leftCoolTime;
        public short m_level;

        #region 생성자
        /// <summary>
        /// Stores each argument in the field of the same name. The ref modifiers only pass the
        /// arguments by reference; the constructor never assigns to them, so nothing flows back to
        /// the caller.
        /// </summary>
        public PKT_HS_C_CAST_ACTION(ref ELRATIA_Result result, ref ushort actorId, ref ACTION_CODE actionCode, ref ITEM_CODE actionItem, ref ushort leftCoolTime, ref short level)
        {
            this.m_result = result;
            this.m_actorId = actorId;
            this.m_actionCode = actionCode;
            this.m_actionItem = actionItem;
            this.m_leftCoolTime = leftCoolTime;
            this.m_level = level;
        }

        /// <summary>
        /// Field-by-field copy of another instance. Every field is assigned directly, so the result
        /// matches plain struct assignment.
        /// </summary>
        public PKT_HS_C_CAST_ACTION(ref PKT_HS_C_CAST_ACTION rv)
        {
            this.m_result = rv.m_result;
            this.m_actorId = rv.m_actorId;
            this.m_actionCode = rv.m_actionCode;
            this.m_actionItem = rv.m_actionItem;
            this.m_leftCoolTime = rv.m_leftCoolTime;
            this.m_level = rv.m_level;

        }

        public PKT_HS_C_CAST_ACTION(ref PacketReader reader)
        {
            // Resets every field to its default so the struct counts as fully assigned before any
            // member of this is touched, which C# requires in a struct constructor.
            this = new PKT_HS_C_CAST_ACTION();

            // The result is read through an int temporary because an enum field cannot be passed
            // as an out int. The cast that follows accepts any int, so a value the enum does not
            // define is stored as it is, not rejected.
            int __m_result;
            reader.Read(out __m_result);
            m_result = (TypeDefine.ELRATIA_Result)__m_result;

            reader.Read(out m_actorId);
            // The action code takes a single byte on the wire, matching the (byte) cast in
            // Serialize. Only values from 0 to 255 survive a round trip.
            byte __m_actionCode; reader.Read(out __m_actionCode);
            m_actionCode = (TypeDefine.ACTION_CODE)__m_actionCode;
            // The item code is read as a full int, four times the width of the action code before
            // it. Swapping the two temporaries' types would shift every later read.
            int __m_actionItem; reader.Read(out __m_actionItem);
            m_actionItem = (TypeDefine.ITEM_CODE)__m_actionItem;
            reader.Read(out m_leftCoolTime);

            // Level is read last, matching its place at the end of both Serialize overloads.
            reader.Read(out m_level);
        }

        /// <summary>
        /// Same read sequence as the PacketReader constructor, over a ContentReader. Keep the two
        /// in step with each other and with both Serialize overloads.
        /// </summary>
        public PKT_HS_C_CAST_ACTION(ref ContentReader reader)
        {
            this = new PKT_HS_C_CAST_ACTION();

            int __m_result;
            reader.Read(out __m_result);
            m_result = (TypeDefine.ELRATIA_Result)__m_result;

            reader.Read(out m_actorId);
            byte __m_actionCode; reader.Read(out __m_actionCode);
            m_actionCode = (TypeDefine.ACTION_CODE)__m_actionCode;
            int __m_actionItem; reader.Read(out __m_actionItem);
            m_actionItem = (TypeDefine.ITEM_CODE)__m_actionItem;
            reader.Read(out m_leftCoolTime);

            reader.Read(out m_level);
        }

        #endregion

        #region Serialize

        /// <summary>
        /// Writes the fields in the order the reading constructors expect. Reordering or retyping
        /// any write here needs the same change in both reading constructors.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            int __m_result = (int)m_result;
            writer.Write(__m_result);

            writer.Write(m_actorId);
            // The cast narrows the enum to a byte. If the enum ever holds a value above 255, only
            // the low byte is kept: 300 is written as 44 and read back as 44.
            writer.Write((byte)m_actionCode);
            int __m_actionItem = (int)m_actionItem;
            writer.Write(__m_actionItem);
            writer.Write(m_leftCoolTime);

            writer.Write(m_level);
        }

        /// <summary>
        /// ContentWriter counterpart of the PacketWriter overload, with the same steps in the same
        /// order.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {
            int __m_result = (int)m_result;
            writer.Write(__m_result);

            writer.Write(m_actorId);
            writer.Write((byte)m_actionCode);
            int __m_actionItem = (int)m_actionItem;
            writer.Write(__m_actionItem);
            writer.Write(m_leftCoolTime);

            writer.Write(m_level);
        }

        #endregion
    }

    /// <summary>
    /// Cancel packet with result, ObjectInfo, actor id and level. Unlike the cast packet, an
    /// ObjectInfo sits between the result and the actor id on the wire.
    /// </summary>
    public struct PKT_HS_C_CANCEL_ACTION : IPKT
    {
        public ELRATIA_Result m_result;
        public ObjectInfo m_objectInfo;
        public ushort m_actorId;
        public short m_level;

        #region 생성자
        /// <summary>
        /// Copies the four arguments into their fields. The ref modifiers leave the caller's
        /// variables unchanged.
        /// </summary>
        public PKT_HS_C_CANCEL_ACTION(ref ELRATIA_Result result, ref ObjectInfo objectInfo, ref ushort actorId, ref short level)
        {
            this.m_result = result;
            this.m_objectInfo = objectInfo;
            this.m_actorId = actorId;
            this.m_level = level;
        }

        public PKT_HS_C_CANCEL_ACTION(ref PKT_HS_C_CANCEL_ACTION rv)
        {
            this.m_result = rv.m_result;
            this.m_objectInfo = rv.m_objectInfo;
            this.m_actorId = rv.m_actorId;
            this.m_level = rv.m_level;

        }

        /// <summary>
        /// Reads result, ObjectInfo, actor id and level in that order, mirroring Serialize.
        /// </summary>
        public PKT_HS_C_CANCEL_ACTION(ref PacketReader reader)
        {
            this = new PKT_HS_C_CANCEL_ACTION();

            int __m_result;
            reader.Read(out __m_result);
            m_result = (TypeDefine.ELRATIA_Result)__m_result;

            // ObjectInfo fills itself from the same reader, advancing it past its own fields
            // before the actor id is read. How many values it consumes is decided by its own
            // Deserialize.
            m_objectInfo.Deserialize(ref reader);
            reader.Read(out m_actorId);
            reader.Read(out m_level);
        }

        /// <summary>
        /// ContentReader twin of the PacketReader constructor; both must stay identical in order
        /// and width.
        /// </summary>
        public PKT_HS_C_CANCEL_ACTION(ref ContentReader reader)
        {
            this = new PKT_HS_C_CANCEL_ACTION();

            int __m_result;
            reader.Read(out __m_result);     
            m_result = (TypeDefine.ELRATIA_Result)__m_result;

            m_objectInfo.Deserialize(ref reader);
            reader.Read(out m_actorId);
            reader.Read(out m_level);
        }

        #endregion

        #region Serialize

        /// <summary>
        /// Result as int, then the ObjectInfo's own layout, then actor id and level.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            int __m_result = (int)m_result;
            writer.Write(__m_result);

            m_objectInfo.Serialize(ref writer);
            writer.Write(m_actorId);
            writer.Write(m_level);
        }

        /// <summary>
        /// Same sequence as the PacketWriter overload, written to a ContentWriter.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {
            int __m_result = (int)m_result;
            writer.Write(__m_result);

            m_objectInfo.Serialize(ref writer);
            writer.Write(m_actorId);
            writer.Write(m_level);
        }

        #endregion
    }

    /// <summary>
    /// The widest of the action packets. After result and ObjectInfo come action id, action code as
    /// a byte, item code as an int, cool time, position and rotation vectors, ActionTargetInfo and
    /// level.
    /// </summary>
    public struct PKT_HS_C_USE_ACTION : IPKT
    {
        public ELRATIA_Result m_result;
        public ObjectInfo m_objectInfo;
        public ushort m_actionId;
        public ACTION_CODE m_actionCode;
        public ITEM_CODE m_itemCode;
        public ushort m_leftCoolTime;
        public Vector3D m_pos;
        public Vector3D m_rot;
        public ActionTargetInfo m_targetInfo;
        public short m_level;

        #region 생성자
        /// <summary>
        /// Stores all ten arguments unchanged. Position and rotation are separate parameters, so
        /// passing them in the wrong order is not caught here.
        /// </summary>
        public PKT_HS_C_USE_ACTION(ref ELRATIA_Result result, ref ObjectInfo objectInfo, ref ushort actionId, ref ACTION_CODE actionCode, ref ITEM_CODE itemCode, ref ushort leftCoolTime, ref Vector3D pos, ref Vector3D rot, ref ActionTargetInfo targetInfo, ref short level)
        {
            this.m_result = result;
            this.m_objectInfo = objectInfo;
            this.m_actionId = actionId;
            this.m_actionCode = actionCode;
            this.m_itemCode = itemCode;
            this.m_leftCoolTime = leftCoolTime;
            this.m_pos = pos;
            this.m_rot = rot;
            this.m_targetInfo = targetInfo;
            this.m_level = level;
        }

        /// <summary>
        /// Copies every field from rv, including both vectors and the target info.
        /// </summary>
        public PKT_HS_C_USE_ACTION(ref PKT_HS_C_USE_ACTION rv)
        {
            this.m_result = rv.m_result;
            this.m_objectInfo = rv.m_objectInfo;
            this.m_actionId = rv.m_actionId;
            this.m_actionCode = rv.m_actionCode;
            this.m_itemCode = rv.m_itemCode;
            this.m_leftCoolTime = rv.m_leftCoolTime;
            this.m_pos = rv.m_pos;
            this.m_rot = rv.m_rot;
            this.m_targetInfo = rv.m_targetInfo;
            this.m_level = rv.m_level;

        }

        /// <summary>
        /// Reads the ten fields in wire order. The vectors and the target info are filled by
        /// calling Deserialize on the fields themselves, which relies on this having been reset
        /// first.
        /// </summary>
        public PKT_HS_C_USE_ACTION(ref PacketReader reader)
        {
            this = new PKT_HS_C_USE_ACTION();

            int __m_result;
            reader.Read(out __m_result);
            m_result = (TypeDefine.ELRATIA_Result)__m_result;

            m_objectInfo.Deserialize(ref reader);
            reader.Read(out m_actionId);
            // Action code is one byte, item code the next four-byte int; the widths must match the
            // casts in Serialize.
            byte __m_actionCode; reader.Read(out __m_actionCode);
            m_actionCode = (TypeDefine.ACTION_CODE)__m_actionCode;
            int __m_itemCode; reader.Read(out __m_itemCode);
            m_itemCode = (TypeDefine.ITEM_CODE)__m_itemCode;
            reader.Read(out m_leftCoolTime);
            // Position is read before rotation, and Serialize writes them in the same order.
            // Swapping either side alone would quietly exchange the two vectors.
            m_pos.Deserialize(ref reader);
            m_rot.Deserialize(ref reader);
            // ActionTargetInfo reads its own layout, and level is read only after it.
            m_targetInfo.Deserialize(ref reader);
            reader.Read(out m_level);
        }

        /// <summary>
        /// ContentReader version of the same ten reads.
        /// </summary>
        public PKT_HS_C_USE_ACTION(ref ContentReader reader)
        {
            this = new PKT_HS_C_USE_ACTION();

            int __m_result;
            reader.Read(out __m_result);
            m_result = (TypeDefine.ELRATIA_Result)__m_result;

            m_objectInfo.Deserialize(ref reader);
            reader.Read(out m_actionId);
            byte __m_actionCode; reader.Read(out __m_actionCode);
            m_actionCode = (TypeDefine.ACTION_CODE)__m_actionCode;
            int __m_itemCode; reader.Read(out __m_itemCode);
            m_itemCode = (TypeDefine.ITEM_CODE)__m_itemCode;
            reader.Read(out m_leftCoolTime);
            m_pos.Deserialize(ref reader);
            m_rot.Deserialize(ref reader);
            m_targetInfo.Deserialize(ref reader);
            reader.Read(out m_level);
        }

        #endregion

        #region Serialize

        /// <summary>
        /// Mirror of the reading constructors: result, ObjectInfo, action id, byte action code, int
        /// item code, cool time, position, rotation, target info, level.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            int __m_result = (int)m_result;
            writer.Write(__m_result);

            m_objectInfo.Serialize(ref writer);
            writer.Write(m_actionId);
            // Action code is narrowed to one byte, as in the cast packet.
            writer.Write((byte)m_actionCode);
            int __m_itemCode = (int)m_itemCode;
            writer.Write(__m_itemCode);
            writer.Write(m_leftCoolTime);
            m_pos.Serialize(ref writer);
            m_rot.Serialize(ref writer);
            m_targetInfo.Serialize(ref writer);
            writer.Write(m_level);
        }

        /// <summary>
        /// Same writes over a ContentWriter.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {
            int __m_result = (int)m_result;
            writer.Write(__m_result);

            m_objectInfo.Serialize(ref writer);
            writer.Write(m_actionId);
            writer.Write((byte)m_actionCode);
            int __m_itemCode = (int)m_itemCode;
            writer.Write(__m_itemCode);
            writer.Write(m_leftCoolTime);
            m_pos.Serialize(ref writer);
            m_rot.Serialize(ref writer);
            m_targetInfo.Serialize(ref writer);
            writer.Write(m_level);
        }

        #endregion
    }

    /// <summary>
    /// Same shape as USE_ACTION, with two differences: it holds a command id where USE_ACTION holds
    /// cool time, and CommandTargetInfo instead of ActionTargetInfo. Both are ten fields with
    /// result first and level last.
    /// </summary>
    public struct PKT_HS_C_EXECUTE_COMMAND : IPKT
    {
        public ELRATIA_Result m_result;
        public ObjectInfo m_objectInfo;
        public  ushort m_actionId;
        public ACTION_CODE m_actionCode;
        public ITEM_CODE m_actionItem;
        public ushort m_commandId;
        public Vector3D m_pos;
        public Vector3D m_rot;
        public CommandTargetInfo m_targetInfo;
        public short m_level;

        #region 생성자
        /// <summary>
        /// Stores the arguments in declaration order; commandId lands in the slot USE_ACTION uses
        /// for cool time.
        /// </summary>
        public PKT_HS_C_EXECUTE_COMMAND(ref ELRATIA_Result result, ref ObjectInfo objectInfo, ref  ushort actionId, ref ACTION_CODE actionCode, ref ITEM_CODE actionItem, ref ushort commandId, ref Vector3D pos, ref Vector3D rot, ref CommandTargetInfo targetInfo, ref short level)
        {
            this.m_result = result;
            this.m_objectInfo = objectInfo;
            this.m_actionId = actionId;
            this.m_actionCode = actionCode;
            this.m_actionItem = actionItem;
            this.m_commandId = commandId;
            this.m_pos = pos;
            this.m_rot = rot;
            this.m_targetInfo = targetInfo;
            this.m_level = level;
        }

        /// <summary>
        /// Copies all ten fields from rv.
        /// </summary>
        public PKT_HS_C_EXECUTE_COMMAND(ref PKT_HS_C_EXECUTE_COMMAND rv)
        {
            this.m_result = rv.m_result;
            this.m_objectInfo = rv.m_objectInfo;
            this.m_actionId = rv.m_actionId;
            this.m_actionCode = rv.m_actionCode;
            this.m_actionItem = rv.m_actionItem;
            this.m_commandId = rv.m_commandId;
            this.m_pos = rv.m_pos;
            this.m_rot = rv.m_rot;
            this.m_targetInfo = rv.m_targetInfo;
            this.m_level = rv.m_level;

        }

        /// <summary>
        /// Reads result, ObjectInfo, action id, byte action code, int item, command id, position,
        /// rotation, command target info and level.
        /// </summary>
        public PKT_HS_C_EXECUTE_COMMAND(ref PacketReader reader)
        {
            this = new PKT_HS_C_EXECUTE_COMMAND();

            int __m_result;
            reader.Read(out __m_result);
            m_result = (TypeDefine.ELRATIA_Result)__m_result;

            m_objectInfo.Deserialize(ref reader);
            reader.Read(out m_actionId);
            byte __m_actionCode; reader.Read(out __m_actionCode);
            m_actionCode = (TypeDefine.ACTION_CODE)__m_actionCode;
            int __m_actionItem; reader.Read(out __m_actionItem);
            m_actionItem = (TypeDefine.ITEM_CODE)__m_actionItem;
            // Command id is read right after the item code and before the vectors.
            reader.Read(out m_commandId);
            m_pos.Deserialize(ref reader);
            m_rot.Deserialize(ref reader);
            // CommandTargetInfo consumes its own layout from the reader before level is read.
            m_targetInfo.Deserialize(ref reader);
            reader.Read(out m_level);
        }

        /// <summary>
        /// ContentReader counterpart with identical order.
        /// </summary>
        public PKT_HS_C_EXECUTE_COMMAND(ref ContentReader reader)
        {
            this = new PKT_HS_C_EXECUTE_COMMAND();

            int __m_result;
            reader.Read(out __m_result);
            m_result = (TypeDefine.ELRATIA_Result)__m_result;

            m_objectInfo.Deserialize(ref reader);
            reader.Read(out m_actionId);
            byte __m_actionCode; reader.Read(out __m_actionCode);
            m_actionCode = (TypeDefine.ACTION_CODE)__m_actionCode;
            int __m_actionItem; reader.Read(out __m_actionItem);
            m_actionItem = (TypeDefine.ITEM_CODE)__m_actionItem;
            reader.Read(out m_commandId);
            m_pos.Deserialize(ref reader);
            m_rot.Deserialize(ref reader);
            m_targetInfo.Deserialize(ref reader);
            reader.Read(out m_level);
        }

        #endregion

        #region Serialize

        /// <summary>
        /// Writes in the order the reading constructors consume. Command id follows the int item
        /// code.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            int __m_result = (int)m_result;
            writer.Write(__m_result);

            m_objectInfo.Serialize(ref writer);
            writer.Write(m_actionId);
            writer.Write((byte)m_actionCode);
            int __m_actionItem = (int)m_actionItem;
            writer.Write(__m_actionItem);
            writer.Write(m_commandId);
            m_pos.Serialize(ref writer);
            m_rot.Serialize(ref writer);
            m_targetInfo.Serialize(ref writer);
            writer.Write(m_level);
        }

        /// <summary>
        /// ContentWriter counterpart with identical steps.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {
            int __m_result = (int)m_result;
            writer.Write(__m_result);

            m_objectInfo.Serialize(ref writer);
            writer.Write(m_actionId);
            writer.Write((byte)m_actionCode);
            int __m_actionItem = (int)m_actionItem;
            writer.Write(__m_actionItem);
            writer.Write(m_commandId);
            m_pos.Serialize(ref writer);
            m_rot.Serialize(ref writer);
            m_targetInfo.Serialize(ref writer);
            writer.Write(m_level);
        }

        #endregion
    }

    /// <summary>
    /// The shortest packet here: result, ObjectInfo and action id. It has no level field, so
    /// nothing follows the action id on the wire.
    /// </summary>
    public struct PKT_HS_C_FINISH_ACTION : IPKT
    {
        public ELRATIA_Result m_result;
        public ObjectInfo m_objectInfo;
        public ushort m_actionId;

        #region 생성자
        /// <summary>
        /// Copies the three arguments into their fields.
        /// </summary>
        public PKT_HS_C_FINISH_ACTION(ref ELRATIA_Result result, ref ObjectInfo objectInfo, ref ushort actionId)
        {
            this.m_result = result;
            this.m_objectInfo = objectInfo;
            this.m_actionId = actionId;
        }

        public PKT_HS_C_FINISH_ACTION(ref PKT_HS_C_FINISH_ACTION rv)
        {
            this.m_result = rv.m_result;
            this.m_objectInfo = rv.m_objectInfo;
            this.m_actionId = rv.m_actionId;

        }

        /// <summary>
        /// Reads the result as an int and casts it, then lets ObjectInfo read itself, then reads
        /// the action id.
        /// </summary>
        public PKT_HS_C_FINISH_ACTION(ref PacketReader reader)
        {
            this = new PKT_HS_C_FINISH_ACTION();

            int __m_result;
            reader.Read(out __m_result);
            m_result = (TypeDefine.ELRATIA_Result)__m_result;

            m_objectInfo.Deserialize(ref reader);
            reader.Read(out m_actionId);
        }

        /// <summary>
        /// Same three reads over a ContentReader.
        /// </summary>
        public PKT_HS_C_FINISH_ACTION(ref ContentReader reader)
        {
            this = new PKT_HS_C_FINISH_ACTION();

            int __m_result;
            reader.Read(out __m_result);
            m_result = (TypeDefine.ELRATIA_Result)__m_result;

            m_objectInfo.Deserialize(ref reader);
            reader.Read(out m_actionId);
        }

        #endregion

        #region Serialize

        /// <summary>
        /// Writes result, ObjectInfo and action id, matching both reading constructors.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            int __m_result = (int)m_result;
            writer.Write(__m_result);

            m_objectInfo.Serialize(ref writer);
            writer.Write(m_actionId);
        }

        /// <summary>
        /// ContentWriter version of the three writes.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {
            int __m_result = (int)m_result;
            writer.Write(__m_result);

            m_objectInfo.Serialize(ref writer);
            writer.Write(m_actionId);
        }

        #endregion
    }

    /// <summary>
    /// Opens with the buff code instead of a result, and is the only packet here with a collection.
    /// The target list goes on the wire as a one-byte null flag; when the flag is 0, an int count
    /// and that many BuffTarget records follow.
    /// </summary>
    public struct PKT_HS_C_SPAWN_BUFF : IPKT
    {
        public BUFF_CODE m_buffCode;        // 버프 종류
        public ITEM_CODE m_itemCode;        // 아이템 코드(아이템을 통해서 버프 적용된 경우)
        public ObjectInfo m_caster;          // 버프 시전자
        public Vector3D m_effecPos;         // VFX 생성화면 위치
        public Vector3D m_effectRot;        // 회전값
        public List<BuffTarget> m_targetList;   // 타겟
        public short m_level;
        public ACTION_TYPE m_actionType;

        #region 생성자
        /// <summary>
        /// targetList is taken without ref and stored as a reference, so the packet and the caller
        /// share one list. Changes the caller makes later show up in what Serialize writes.
        /// </summary>
        public PKT_HS_C_SPAWN_BUFF(ref BUFF_CODE buffCode, ref ITEM_CODE itemCode, ref ObjectInfo caster, ref Vector3D effecPos, ref Vector3D effectRot, List<BuffTarget> targetList, ref short level, ref ACTION_TYPE actionType)
        {
            this.m_buffCode = buffCode;
            this.m_itemCode = itemCode;
            this.m_caster = caster;
            this.m_effecPos = effecPos;
            this.m_effectRot = effectRot;
            this.m_targetList = targetList;
            this.m_level = level;
            this.m_actionType = actionType;
        }

        /// <summary>
        /// The copy shares m_targetList with rv instead of cloning it, since List is a reference
        /// type. Adding a target through either packet changes both.
        /// </summary>
        public PKT_HS_C_SPAWN_BUFF(ref PKT_HS_C_SPAWN_BUFF rv)
        {
            this.m_buffCode = rv.m_buffCode;
            this.m_itemCode = rv.m_itemCode;
            this.m_caster = rv.m_caster;
            this.m_effecPos = rv.m_effecPos;
            this.m_effectRot = rv.m_effectRot;
            this.m_targetList = rv.m_targetList;
            this.m_level = rv.m_level;
            this.m_actionType = rv.m_actionType;
        }

        public PKT_HS_C_SPAWN_BUFF(ref PacketReader reader)
        {
            // Resets all fields, so m_targetList starts as null until the flag below decides.
            this = new PKT_HS_C_SPAWN_BUFF();

            // Buff and item codes are each read as an int and cast without any range check.
            int __m_buffCode; reader.Read(out __m_buffCode);
            m_buffCode = (BUFF_CODE)__m_buffCode;
            int __m_itemCode; reader.Read(out __m_itemCode);
            m_itemCode = (ITEM_CODE)__m_itemCode;
            m_caster.Deserialize(ref reader);
            m_effecPos.Deserialize(ref reader);
            m_effectRot.Deserialize(ref reader);
            // A flag of 0 means a list follows. Any other value, not just 1, is treated as null,
            // and nothing more is read for the list.
            byte colIsNull; reader.Read(out colIsNull);
            if (colIsNull == 0)
            {
                m_targetList = new List<BuffTarget>();
                // The count controls the loop directly. A count of 0 or less leaves an empty,
                // non-null list; a count of 3 reads three BuffTarget records in order.
                int listCnt = 0; reader.Read(out listCnt);
                for (int i = 0; i < listCnt; ++i)
                {
                    // Each target is built fresh and filled from the reader before it is appended,
                    // so list order matches wire order.
                    BuffTarget peerData = new BuffTarget();
                    peerData.Deserialize(ref reader);
                    m_targetList.Add(peerData);
                }
            }
            else
            {
                m_targetList = null;
            }
            // Level and action type come after the list. They are found at the right place only if
            // the list section was read exactly as it was written.
            reader.Read(out m_level);
            byte __m_actionType; reader.Read(out __m_actionType);
            m_actionType = (ACTION_TYPE)__m_actionType;
        }

        /// <summary>
        /// ContentReader twin of the PacketReader constructor, including the null-flag and count
        /// handling.
        /// </summary>
        public PKT_HS_C_SPAWN_BUFF(ref ContentReader reader)
        {
            this = new PKT_HS_C_SPAWN_BUFF();

            int __m_buffCode; reader.Read(out __m_buffCode);
            m_buffCode = (BUFF_CODE)__m_buffCode;
            int __m_itemCode; reader.Read(out __m_itemCode);
            m_itemCode = (ITEM_CODE)__m_itemCode;
            m_caster.Deserialize(ref reader);
            m_effecPos.Deserialize(ref reader);
            m_effectRot.Deserialize(ref reader);
            // Same flag rule as above: 0 means a list follows, and any other value leaves
            // m_targetList null.
            byte colIsNull; reader.Read(out colIsNull);
            if (colIsNull == 0)
            {
                m_targetList = new List<BuffTarget>();
                int listCnt = 0; reader.Read(out listCnt);
                for (int i = 0; i < listCnt; ++i)
                {
                    BuffTarget peerData = new BuffTarget();
                    peerData.Deserialize(ref reader);
                    m_targetList.Add(peerData);
                }
            }
            else
            {
                m_targetList = null;
            }
            reader.Read(out m_level);
            byte __m_actionType; reader.Read(out __m_actionType);
            m_actionType = (ACTION_TYPE)__m_actionType;

        }
        #endregion

        #region Serialize

        /// <summary>
        /// Writes flag 0, the count, then the records when the list exists, or flag 1 alone when it
        /// is null. An empty list writes 0 then a count of 0 and reads back as an empty list, so
        /// null and empty stay distinct across the wire.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            int __buffCode = (int)m_buffCode;
            writer.Write(__buffCode);
            int __itemCode = (int)m_itemCode;
            writer.Write(__itemCode);
            m_caster.Serialize(ref writer);
            m_effecPos.Serialize(ref writer);
            m_effectRot.Serialize(ref writer);
            if (m_targetList != null)
            {
                byte colIsNull = 0;
                writer.Write(colIsNull);
                // Example: three targets produce flag 0, count 3, then three BuffTarget records,
                // followed by level and action type.
                int listCnt = m_targetList.Count;
                writer.Write(listCnt);
                for (int i = 0; i < listCnt; ++i)
                {
                    m_targetList[i].Serialize(ref writer);
                }
            }
            else
            {
                byte colIsNull = 1;
                writer.Write(colIsNull);
            }
            writer.Write(m_level);
            // Action type goes out as a single byte, like the action code in the action packets,
            // so only the low byte of a larger value survives.
            byte __m_actionType = (byte)m_actionType;
            writer.Write(__m_actionType);
        }

        /// <summary>
        /// ContentWriter counterpart, with the same null flag, count and record order.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {
            int __buffCode = (int)m_buffCode;
            writer.Write(__buffCode);
            int __itemCode = (int)m_itemCode;
            writer.Write(__itemCode);
            m_caster.Serialize(ref writer);
            m_effecPos.Serialize(ref writer);
            m_effectRot.Serialize(ref writer);
            if (m_targetList != null)
            {
                byte colIsNull = 0;
                writer.Write(colIsNull);
                int listCnt = m_targetList.Count;
                writer.Write(listCnt);
                for (int i = 0; i < listCnt; ++i)
                {
                    m_targetList[i].Serialize(ref writer);
                }
            }
            else
            {
                byte colIsNull = 1;
                writer.Write(colIsNull);
            }
            writer.Write(m_level);
            byte __m_actionType = (byte)m_actionType;
            writer.Write(__m_actionType);
        }

        #endregion
    }

    /// <summary>
    /// No result and no collection. The layout is buff id, target ObjectInfo, the two int values,
    /// then level.
    /// </summary>
    public struct PKT_HS_C_EXECUTE_BUFF : IPKT
    {
        public ushort m_buffId;     // 버프 아이디
        public ObjectInfo m_target; // 버프 대상
        public int m_buffValue1;    // 버프 결과1(아바타: 라이프 결과, 몬스터: 라이프 결과)
        public int m_buffValue2;    // 버프 결과2(아바타: 마나 결과, 몬스터: 없음)
        public short m_level;

        #region 생성자
        /// <summary>
        /// Stores the five arguments as given.
        /// </summary>
        public PKT_HS_C_EXECUTE_BUFF(ref ushort buffId, ref ObjectInfo target, ref int buffValue1, ref int buffValue2, ref short level)
        {
            this.m_buffId = buffId;
            this.m_target = target;
            this.m_buffValue1 = buffValue1;
            this.m_buffValue2 = buffValue2;
            this.m_level = level;
        }

        public PKT_HS_C_EXECUTE_BUFF(ref PKT_HS_C_EXECUTE_BUFF rv)
        {
            this.m_buffId = rv.m_buffId;
            this.m_target = rv.m_target;
            this.m_buffValue1 = rv.m_buffValue1;
            this.m_buffValue2 = rv.m_buffValue2;
            this.m_level = rv.m_level;
        }

        /// <summary>
        /// Opens with the buff id rather than a result int. The two buff values are read in
        /// declaration order and must stay paired with Serialize.
        /// </summary>
        public PKT_HS_C_EXECUTE_BUFF(ref PacketReader reader)
        {
            this = new PKT_HS_C_EXECUTE_BUFF();

            reader.Read(out m_buffId);
            m_target.Deserialize(ref reader);
            reader.Read(out m_buffValue1);
            reader.Read(out m_buffValue2);
            reader.Read(out m_level);
        }

        /// <summary>
        /// Same five reads over a ContentReader.
        /// </summary>
        public PKT_HS_C_EXECUTE_BUFF(ref ContentReader reader)
        {
            this = new PKT_HS_C_EXECUTE_BUFF();

            reader.Read(out m_buffId);
            m_target.Deserialize(ref reader);
            reader.Read(out m_buffValue1);
            reader.Read(out m_buffValue2);
            reader.Read(out m_level);
        }
        #endregion

        #region Serialize

        /// <summary>
        /// Writes buff id, target, both values and level in the order the reading constructors
        /// expect.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_buffId);
            m_target.Serialize(ref writer);
            writer.Write(m_buffValue1);
            writer.Write(m_buffValue2);
            writer.Write(m_level);
        }

        /// <summary>
        /// ContentWriter version of the same five writes.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_buffId);
            m_target.Serialize(ref writer);
            writer.Write(m_buffValue1);
            writer.Write(m_buffValue2);
            writer.Write(m_level);
        }

        #endregion
    }

    /// <summary>
    /// Same fields in the same order as EXECUTE_BUFF, plus an action type byte at the end; the two
    /// layouts differ only by that trailing byte.
    /// </summary>
    public struct PKT_HS_C_DESPAWN_BUFF : IPKT
    {
        public ushort m_buffId;
        public ObjectInfo m_target;
        public int m_buffValue1;
        public int m_buffValue2;
        public short m_level;
        public ACTION_TYPE m_actionType;

        #region 생성자
        /// <summary>
        /// Stores the six arguments, including the action type.
        /// </summary>
        public PKT_HS_C_DESPAWN_BUFF(ref ushort buffId, ref ObjectInfo target, ref int buffValue1, ref int buffValue2, ref short level, ref ACTION_TYPE actionType)
        {
            this.m_buffId = buffId;
            this.m_target = target;
            this.m_buffValue1 = buffValue1;
            this.m_buffValue2 = buffValue2;
            this.m_level = level;
            this.m_actionType = actionType;
        }

        public PKT_HS_C_DESPAWN_BUFF(ref PKT_HS_C_DESPAWN_BUFF rv)
        {
            this.m_buffId = rv.m_buffId;
            this.m_target = rv.m_target;
            this.m_buffValue1 = rv.m_buffValue1;
            this.m_buffValue2 = rv.m_buffValue2;
            this.m_level = rv.m_level;
            this.m_actionType = rv.m_actionType;
        }

        /// <summary>
        /// Reads the EXECUTE_BUFF sequence, then one more byte for the action type.
        /// </summary>
        public PKT_HS_C_DESPAWN_BUFF(ref PacketReader reader)
        {
            this = new PKT_HS_C_DESPAWN_BUFF();

            reader.Read(out m_buffId);
            m_target.Deserialize(ref reader);
            reader.Read(out m_buffValue1);
            reader.Read(out m_buffValue2);
            reader.Read(out m_level);
            // Action type is read as a byte and cast to ACTION_TYPE without a range check, the
            // last value in the layout.
            byte __m_actionType; reader.Read(out __m_actionType);
            m_actionType = (ACTION_TYPE)__m_actionType;
        }

        /// <summary>
        /// ContentReader counterpart, including the trailing action type byte.
        /// </summary>
        public PKT_HS_C_DESPAWN_BUFF(ref ContentReader reader)
        {
            this = new PKT_HS_C_DESPAWN_BUFF();

            reader.Read(out m_buffId);
            m_target.Deserialize(ref reader);
            reader.Read(out m_buffValue1);
            reader.Read(out m_buffValue2);
            reader.Read(out m_level);
            byte __m_actionType; reader.Read(out __m_actionType);
            m_actionType = (ACTION_TYPE)__m_actionType;
        }

        #endregion

        #region Serialize

        /// <summary>
        /// Writes the EXECUTE_BUFF sequence, then narrows the action type to a single byte.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_buffId);
            m_target.Serialize(ref writer);
            writer.Write(m_buffValue1);
            writer.Write(m_buffValue2);
            writer.Write(m_level);
            byte __m_actionType = (byte)m_actionType;
            writer.Write(__m_actionType);
        }

        /// <summary>
        /// ContentWriter version with the same six writes in the same order.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_buffId);
            m_target.Serialize(ref writer);
            writer.Write(m_buffValue1);
            writer.Write(m_buffValue2);
            writer.Write(m_level);
            byte __m_actionType = (byte)m_actionType;
            writer.Write(__m_actionType);
        }

        #endregion
    }
}
