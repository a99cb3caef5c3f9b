/*
 * Defines the request packets a client sends to the game server, each a struct implementing IPKT.
 * Most structs have a constructor from field values, a copy constructor, two reader constructors
 * (PacketReader and ContentReader) and two Serialize overloads. The reader constructors and the
 * Serialize overloads handle the same fields in the same order, so a packet written by either
 * Serialize can be rebuilt by the matching reader constructor. Enum fields are sent as an int or a
 * byte and cast back on read. One list field is sent with a presence flag byte before its count.
 */
namespace CGS_Packet
{
    using System;
    using TalnoLia;
    using System.Collections.Generic;

    // 캐릭터 세트 지정 요청
    public struct PKT_C_GS_PRESET_REGISTER : IPKT
    {
        public Int32 m_taskId; // 패킷날릴때 서버에서 만든 rtt 체크용 ID
        /// <summary>
        /// Sent through the Int32 overload without a cast or range check, so any Int32 value goes
        /// across unchanged.
        /// </summary>
        public Int32 m_presetSlot;
        /// <summary>
        /// Sent as an int rather than as the enum, so the reader constructors must read an int at
        /// this position.
        /// </summary>
        public TypeDefine.ITEM_CODE m_itemCode;
        /// <summary>
        /// Sent as a single byte, so only slot values from 0 to 255 come back unchanged after a
        /// round trip.
        /// </summary>
        public TypeDefine.ITEM_SLOT m_slot;
        public bool m_swapGear;

        /// <summary>
        /// The ref parameters are only read and each is copied into its field. Because they are
        /// ref, callers must pass variables, not literals or expressions.
        /// </summary>
        public PKT_C_GS_PRESET_REGISTER(ref Int32 taskId, ref Int32 presetSlot, ref TypeDefine.ITEM_CODE itemCode, ref TypeDefine.ITEM_SLOT slot, ref bool swapGear)
        {
            m_taskId = taskId;
            m_presetSlot = presetSlot;
            m_itemCode = itemCode;
            m_slot = slot;
            m_swapGear = swapGear;
        }
    
        /// <summary>
        /// Copies all five fields. Every field is a value type, so the copy does not depend on rv
        /// afterwards.
        /// </summary>
        public PKT_C_GS_PRESET_REGISTER(ref PKT_C_GS_PRESET_REGISTER rv)
        {
            m_taskId = rv.m_taskId;
            m_presetSlot = rv.m_presetSlot;
            m_itemCode = rv.m_itemCode;
            m_slot = rv.m_slot;
            m_swapGear = rv.m_swapGear;
        }

        /// <summary>
        /// Reads in the order Serialize writes: task id, preset slot, item code as int, slot as
        /// byte, then swapGear. Changing this order without changing both Serialize overloads
        /// shifts every field that follows.
        /// </summary>
        public PKT_C_GS_PRESET_REGISTER(ref PacketReader reader)
        {
            // Assigning a zeroed instance first makes every field definitely assigned before the
            // out reads fill them in.
            this = new PKT_C_GS_PRESET_REGISTER();
            reader.Read(out m_taskId);
            reader.Read(out m_presetSlot);

            // The int is cast to the enum without checking that it names a defined member, so an
            // unknown code arrives as its raw number.
            int temp_3 = 0; reader.Read(out temp_3); m_itemCode = (TypeDefine.ITEM_CODE)temp_3;
            // Reads one byte and widens it to ITEM_SLOT, which mirrors the byte cast in Serialize.
            byte temp_4 = 0; reader.Read(out temp_4); m_slot = (TypeDefine.ITEM_SLOT)temp_4;
            reader.Read(out m_swapGear);
        }
        
        /// <summary>
        /// Uses the same wire layout as the PacketReader constructor. A field added to one of them
        /// must be added to the other and to both Serialize overloads.
        /// </summary>
        public PKT_C_GS_PRESET_REGISTER(ref ContentReader reader)
        {
            this = new PKT_C_GS_PRESET_REGISTER();
            reader.Read(out m_taskId);
            reader.Read(out m_presetSlot);

            int temp_3 = 0; reader.Read(out temp_3); m_itemCode = (TypeDefine.ITEM_CODE)temp_3;
            byte temp_4 = 0; reader.Read(out temp_4); m_slot = (TypeDefine.ITEM_SLOT)temp_4;
            reader.Read(out m_swapGear);
        }

        /// <summary>
        /// Writes fields in exactly the order the reader constructors read them. The explicit casts
        /// below fix each enum's width on the wire.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_presetSlot);

            // Casting to int keeps the written width equal to the int that the readers read back.
            int temp_3 = (int)m_itemCode; writer.Write(temp_3);
            // In an unchecked context the cast keeps only the low byte, so a slot value of 300
            // would be written as 44 (300 − 256).
            byte temp_4 = (byte)m_slot; writer.Write(temp_4);
            writer.Write(m_swapGear);
        }

        /// <summary>
        /// Same layout as the PacketWriter overload, so both formats carry identical bytes for this
        /// packet.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_presetSlot);

            int temp_3 = (int)m_itemCode; writer.Write(temp_3);
            byte temp_4 = (byte)m_slot; writer.Write(temp_4);
            writer.Write(m_swapGear);
        }

    }

    // 캐릭터 보상 상자 요청
    public struct PKT_C_GS_GET_PLAYER_REWARD_BOX : IPKT
    {
        public Int32 m_taskId; // 패킷날릴때 서버에서 만든 rtt 체크용 ID

        /// <summary>
        /// The whole body of this packet is the task id, one Int32 in both formats.
        /// </summary>
        public PKT_C_GS_GET_PLAYER_REWARD_BOX(ref Int32 taskId)
        {
            m_taskId = taskId;
        }
    
        /// <summary>
        /// Copies the single field. The result does not depend on rv afterwards.
        /// </summary>
        public PKT_C_GS_GET_PLAYER_REWARD_BOX(ref PKT_C_GS_GET_PLAYER_REWARD_BOX rv)
        {
            m_taskId = rv.m_taskId;
        }

        /// <summary>
        /// Reads just the task id. Nothing else is consumed from the reader.
        /// </summary>
        public PKT_C_GS_GET_PLAYER_REWARD_BOX(ref PacketReader reader)
        {
            this = new PKT_C_GS_GET_PLAYER_REWARD_BOX();
            reader.Read(out m_taskId);
        }
        
        public PKT_C_GS_GET_PLAYER_REWARD_BOX(ref ContentReader reader)
        {
            this = new PKT_C_GS_GET_PLAYER_REWARD_BOX();
            reader.Read(out m_taskId);
        }

        /// <summary>
        /// Writes only the task id, matching the single read in the reader constructors.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
        }

    }

    // 캐릭터 보상 상자 아이템을 채우기 요청
    public struct PKT_C_GS_GET_REWARD_BOX_ITEM : IPKT
    {
        public Int32 m_taskId; // 패킷날릴때 서버에서 만든 rtt 체크용 ID
        /// <summary>
        /// Sent as one byte, so only box slot values from 0 to 255 come back unchanged.
        /// </summary>
        public TypeDefine.BOX_SLOT m_slotIndex;
        /// <summary>
        /// Sent as a plain Int32 without any range check here, so zero and negative counts are
        /// written as they are.
        /// </summary>
        public Int32 m_useGem;

        /// <summary>
        /// Each ref argument is copied into its field. None of them is changed.
        /// </summary>
        public PKT_C_GS_GET_REWARD_BOX_ITEM(ref Int32 taskId, ref TypeDefine.BOX_SLOT slotIndex, ref Int32 useGem)
        {
            m_taskId = taskId;
            m_slotIndex = slotIndex;
            m_useGem = useGem;
        }
    
        public PKT_C_GS_GET_REWARD_BOX_ITEM(ref PKT_C_GS_GET_REWARD_BOX_ITEM rv)
        {
            m_taskId = rv.m_taskId;
            m_slotIndex = rv.m_slotIndex;
            m_useGem = rv.m_useGem;
        }

        /// <summary>
        /// Wire order is task id, slot as byte, then gem count. Both Serialize overloads must keep
        /// this same order.
        /// </summary>
        public PKT_C_GS_GET_REWARD_BOX_ITEM(ref PacketReader reader)
        {
            this = new PKT_C_GS_GET_REWARD_BOX_ITEM();
            reader.Read(out m_taskId);

            // The byte is cast to BOX_SLOT without checking that it names a defined member.
            byte temp_1 = 0; reader.Read(out temp_1); m_slotIndex = (TypeDefine.BOX_SLOT)temp_1;
            reader.Read(out m_useGem);
        }
        
        public PKT_C_GS_GET_REWARD_BOX_ITEM(ref ContentReader reader)
        {
            this = new PKT_C_GS_GET_REWARD_BOX_ITEM();
            reader.Read(out m_taskId);

            byte temp_1 = 0; reader.Read(out temp_1); m_slotIndex = (TypeDefine.BOX_SLOT)temp_1;
            reader.Read(out m_useGem);
        }

        /// <summary>
        /// The slot sits between two Int32 values on the wire, so its byte width has to match the
        /// byte read in the constructors.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);

            // In an unchecked context only the low byte of the slot is kept.
            byte temp_1 = (byte)m_slotIndex; writer.Write(temp_1);
            writer.Write(m_useGem);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);

            byte temp_1 = (byte)m_slotIndex; writer.Write(temp_1);
            writer.Write(m_useGem);
        }

    }

    // 캐릭터 보상 상자 활성화 요청
    public struct PKT_C_GS_ACTIVE_REWARD_BOX : IPKT
    {
        public Int32 m_taskId; // 패킷날릴때 서버에서 만든 rtt 체크용 ID
        /// <summary>
        /// Travels as one byte, using the same encoding as m_slotIndex in
        /// PKT_C_GS_GET_REWARD_BOX_ITEM.
        /// </summary>
        public TypeDefine.BOX_SLOT m_slotIndex;

        public PKT_C_GS_ACTIVE_REWARD_BOX(ref Int32 taskId, ref TypeDefine.BOX_SLOT slotIndex)
        {
            m_taskId = taskId;
            m_slotIndex = slotIndex;
        }
    
        public PKT_C_GS_ACTIVE_REWARD_BOX(ref PKT_C_GS_ACTIVE_REWARD_BOX rv)
        {
            m_taskId = rv.m_taskId;
            m_slotIndex = rv.m_slotIndex;
        }

        /// <summary>
        /// Reads the task id first and then the one-byte slot.
        /// </summary>
        public PKT_C_GS_ACTIVE_REWARD_BOX(ref PacketReader reader)
        {
            this = new PKT_C_GS_ACTIVE_REWARD_BOX();
            reader.Read(out m_taskId);
            
            // The byte is widened back to BOX_SLOT without a range check.
            byte temp_1 = 0; reader.Read(out temp_1); m_slotIndex = (TypeDefine.BOX_SLOT)temp_1;
        }
        
        public PKT_C_GS_ACTIVE_REWARD_BOX(ref ContentReader reader)
        {
            this = new PKT_C_GS_ACTIVE_REWARD_BOX();
            reader.Read(out m_taskId);
            
            byte temp_1 = 0; reader.Read(out temp_1); m_slotIndex = (TypeDefine.BOX_SLOT)temp_1;
        }

        /// <summary>
        /// Writes the task id and then the slot narrowed to a byte, mirroring the reader
        /// constructors.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            
            byte temp_1 = (byte)m_slotIndex; writer.Write(temp_1);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            
            byte temp_1 = (byte)m_slotIndex; writer.Write(temp_1);
        }

    }

    // 아이템 업그레이드 요청
    public struct PKT_C_GS_ITEM_UPGRADE : IPKT
    {
        public Int32 m_taskId; // 패킷날릴때 서버에서 만든 rtt 체크용 ID
        /// <summary>
        /// Uses the int encoding of ITEM_CODE also used by PKT_C_GS_PRESET_REGISTER.m_itemCode.
        /// </summary>
        public TypeDefine.ITEM_CODE m_itemID;

        public PKT_C_GS_ITEM_UPGRADE(ref Int32 taskId, ref TypeDefine.ITEM_CODE itemID)
        {
            m_taskId = taskId;
            m_itemID = itemID;
        }
    
        public PKT_C_GS_ITEM_UPGRADE(ref PKT_C_GS_ITEM_UPGRADE rv)
        {
            m_taskId = rv.m_taskId;
            m_itemID = rv.m_itemID;
        }

        /// <summary>
        /// Reads the task id and then the item code as an int.
        /// </summary>
        public PKT_C_GS_ITEM_UPGRADE(ref PacketReader reader)
        {
            this = new PKT_C_GS_ITEM_UPGRADE();
            reader.Read(out m_taskId);
            
            // The cast from int accepts any int, including values that match no ITEM_CODE member.
            int temp_1 = 0; reader.Read(out temp_1); m_itemID = (TypeDefine.ITEM_CODE)temp_1;
        }
        
        public PKT_C_GS_ITEM_UPGRADE(ref ContentReader reader)
        {
            this = new PKT_C_GS_ITEM_UPGRADE();
            reader.Read(out m_taskId);
            
            int temp_1 = 0; reader.Read(out temp_1); m_itemID = (TypeDefine.ITEM_CODE)temp_1;
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            
            // Widened to int so the written width matches the int read in the constructors.
            int temp_1 = (int)m_itemID; writer.Write(temp_1);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            
            int temp_1 = (int)m_itemID; writer.Write(temp_1);
        }

    }

    // 튜토리얼 완료 단계 저장 요청
    public struct PKT_C_GS_PLAYER_TUTORIAL_SAVE : IPKT
    {
        public Int32 m_taskId; // 패킷날릴때 서버에서 만든 rtt 체크용 ID
        /// <summary>
        /// An unsigned 32-bit value sent through the UInt32 overload with no enum cast. It
        /// round-trips as the same number.
        /// </summary>
        public UInt32 m_state;

        public PKT_C_GS_PLAYER_TUTORIAL_SAVE(ref Int32 taskId, ref UInt32 state)
        {
            m_taskId = taskId;
            m_state = state;
        }
    
        public PKT_C_GS_PLAYER_TUTORIAL_SAVE(ref PKT_C_GS_PLAYER_TUTORIAL_SAVE rv)
        {
            m_taskId = rv.m_taskId;
            m_state = rv.m_state;
        }

        /// <summary>
        /// Reads the task id and then the state. Both are plain reads with no conversion.
        /// </summary>
        public PKT_C_GS_PLAYER_TUTORIAL_SAVE(ref PacketReader reader)
        {
            this = new PKT_C_GS_PLAYER_TUTORIAL_SAVE();
            reader.Read(out m_taskId);
            reader.Read(out m_state);
        }
        
        public PKT_C_GS_PLAYER_TUTORIAL_SAVE(ref ContentReader reader)
        {
            this = new PKT_C_GS_PLAYER_TUTORIAL_SAVE();
            reader.Read(out m_taskId);
            reader.Read(out m_state);
        }

        public void Serialize(ref PacketWriter writer)
        {
            // Writes the same two fields in the order the constructors read them.
            writer.Write(m_taskId);
            writer.Write(m_state);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_state);
        }

    }

    // 빠른매치 요청
    public struct PKT_C_GS_START_MATCHING : IPKT
    {
        public Int32 m_taskId; // 패킷날릴때 서버에서 만든 rtt 체크용 ID
        /// <summary>
        /// Sent as one byte on the wire.
        /// </summary>
        public TypeDefine.GAME_TYPE m_gameType;
        /// <summary>
        /// Also sent as one byte, directly after the game type.
        /// </summary>
        public TypeDefine.DEFINE_GAME_MODE m_gameMode;

        /// <summary>
        /// Each ref argument is copied into its field. None is modified.
        /// </summary>
        public PKT_C_GS_START_MATCHING(ref Int32 taskId, ref TypeDefine.GAME_TYPE gameType, ref TypeDefine.DEFINE_GAME_MODE gameMode)
        {
            m_taskId = taskId;
            m_gameType = gameType;
            m_gameMode = gameMode;
        }
    
        public PKT_C_GS_START_MATCHING(ref PKT_C_GS_START_MATCHING rv)
        {
            m_taskId = rv.m_taskId;
            m_gameType = rv.m_gameType;
            m_gameMode = rv.m_gameMode;
        }

        /// <summary>
        /// Reads game type first and game mode second. Swapping the two casts or reads would
        /// exchange their values without any error, since both are bytes.
        /// </summary>
        public PKT_C_GS_START_MATCHING(ref PacketReader reader)
        {
            this = new PKT_C_GS_START_MATCHING();
            reader.Read(out m_taskId);

            // Each byte is cast back to its enum without checking that it is a defined member.
            byte temp_1 = 0; reader.Read(out temp_1); m_gameType = (TypeDefine.GAME_TYPE)temp_1;
            byte temp_2 = 0; reader.Read(out temp_2); m_gameMode = (TypeDefine.DEFINE_GAME_MODE)temp_2;
        }
        
        public PKT_C_GS_START_MATCHING(ref ContentReader reader)
        {
            this = new PKT_C_GS_START_MATCHING();
            reader.Read(out m_taskId);

            byte temp_1 = 0; reader.Read(out temp_1); m_gameType = (TypeDefine.GAME_TYPE)temp_1;
            byte temp_2 = 0; reader.Read(out temp_2); m_gameMode = (TypeDefine.DEFINE_GAME_MODE)temp_2;
        }

        /// <summary>
        /// Writes game type and then game mode, each narrowed to a byte, in the order the readers
        /// expect.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);

            // In an unchecked context only the low byte survives, so both enums must fit in 0 to
            // 255.
            byte temp_1 = (byte)m_gameType; writer.Write(temp_1);
            byte temp_2 = (byte)m_gameMode; writer.Write(temp_2);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);

            byte temp_1 = (byte)m_gameType; writer.Write(temp_1);
            byte temp_2 = (byte)m_gameMode; writer.Write(temp_2);
        }

    }

    // 빠른매치 요청 취소
    public struct PKT_C_GS_STOP_MATCHING : IPKT
    {
        public Int32 m_taskId; // 패킷날릴때 서버에서 만든 rtt 체크용 ID

        /// <summary>
        /// The body is just the task id, the same shape as the other requests that carry only a
        /// task id.
        /// </summary>
        public PKT_C_GS_STOP_MATCHING(ref Int32 taskId)
        {
            m_taskId = taskId;
        }
    
        public PKT_C_GS_STOP_MATCHING(ref PKT_C_GS_STOP_MATCHING rv)
        {
            m_taskId = rv.m_taskId;
        }

        /// <summary>
        /// Consumes only the task id from the reader.
        /// </summary>
        public PKT_C_GS_STOP_MATCHING(ref PacketReader reader)
        {
            this = new PKT_C_GS_STOP_MATCHING();
            reader.Read(out m_taskId);
        }
        
        public PKT_C_GS_STOP_MATCHING(ref ContentReader reader)
        {
            this = new PKT_C_GS_STOP_MATCHING();
            reader.Read(out m_taskId);
        }

        /// <summary>
        /// Writes just the task id.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
        }

    }

    // 그룹 초대 요청
    public struct PKT_C_GS_INVITE_GROUP : IPKT
    {
        public Int32 m_taskId; // 패킷날릴때 서버에서 만든 rtt 체크용 ID
        /// <summary>
        /// A 64-bit player id written through the Int64 overload without any change.
        /// </summary>
        public Int64 m_beInvitedPlayerID;

        public PKT_C_GS_INVITE_GROUP(ref Int32 taskId, ref Int64 beInvitedPlayerID)
        {
            m_taskId = taskId;
            m_beInvitedPlayerID = beInvitedPlayerID;
        }
    
        public PKT_C_GS_INVITE_GROUP(ref PKT_C_GS_INVITE_GROUP rv)
        {
            m_taskId = rv.m_taskId;
            m_beInvitedPlayerID = rv.m_beInvitedPlayerID;
        }

        /// <summary>
        /// Reads the task id and then the invited player id.
        /// </summary>
        public PKT_C_GS_INVITE_GROUP(ref PacketReader reader)
        {
            this = new PKT_C_GS_INVITE_GROUP();
            reader.Read(out m_taskId);
            reader.Read(out m_beInvitedPlayerID);
        }
        
        public PKT_C_GS_INVITE_GROUP(ref ContentReader reader)
        {
            this = new PKT_C_GS_INVITE_GROUP();
            reader.Read(out m_taskId);
            reader.Read(out m_beInvitedPlayerID);
        }

        /// <summary>
        /// Writes the task id and then the 64-bit id, the same order as the reader constructors.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_beInvitedPlayerID);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_beInvitedPlayerID);
        }

    }

    // 그룹 초대 수락/거절 요청
    public struct PKT_C_GS_BE_INVITED_GROUP : IPKT
    {
        /// <summary>
        /// This packet has no task id, so its body begins with this bool instead of an Int32.
        /// </summary>
        public bool m_isAccept;
        /// <summary>
        /// A 64-bit player id sent after the accept flag.
        /// </summary>
        public Int64 m_invitePlayerID;

        public PKT_C_GS_BE_INVITED_GROUP(ref bool isAccept, ref Int64 invitePlayerID)
        {
            m_isAccept = isAccept;
            m_invitePlayerID = invitePlayerID;
        }
    
        public PKT_C_GS_BE_INVITED_GROUP(ref PKT_C_GS_BE_INVITED_GROUP rv)
        {
            m_isAccept = rv.m_isAccept;
            m_invitePlayerID = rv.m_invitePlayerID;
        }

        /// <summary>
        /// Reads the bool first and then the Int64. Placing a task id ahead of them would have to
        /// be done in every reader and writer at once.
        /// </summary>
        public PKT_C_GS_BE_INVITED_GROUP(ref PacketReader reader)
        {
            this = new PKT_C_GS_BE_INVITED_GROUP();
            reader.Read(out m_isAccept);
            reader.Read(out m_invitePlayerID);
        }
        
        public PKT_C_GS_BE_INVITED_GROUP(ref ContentReader reader)
        {
            this = new PKT_C_GS_BE_INVITED_GROUP();
            reader.Read(out m_isAccept);
            reader.Read(out m_invitePlayerID);
        }

        /// <summary>
        /// Writes the flag and then the id, mirroring the reader constructors.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_isAccept);
            writer.Write(m_invitePlayerID);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_isAccept);
            writer.Write(m_invitePlayerID);
        }

    }

    // 그룹 마스터 지명 요청
    public struct PKT_C_GS_APPOINT_GROUP_MASTER : IPKT
    {
        public Int32 m_taskId; // 패킷날릴때 서버에서 만든 rtt 체크용 ID
        /// <summary>
        /// A 64-bit player id sent after the task id.
        /// </summary>
        public Int64 m_targetPlayerID;

        public PKT_C_GS_APPOINT_GROUP_MASTER(ref Int32 taskId, ref Int64 targetPlayerID)
        {
            m_taskId = taskId;
            m_targetPlayerID = targetPlayerID;
        }
    
        public PKT_C_GS_APPOINT_GROUP_MASTER(ref PKT_C_GS_APPOINT_GROUP_MASTER rv)
        {
            m_taskId = rv.m_taskId;
            m_targetPlayerID = rv.m_targetPlayerID;
        }

        /// <summary>
        /// Reads the task id and then the target id.
        /// </summary>
        public PKT_C_GS_APPOINT_GROUP_MASTER(ref PacketReader reader)
        {
            this = new PKT_C_GS_APPOINT_GROUP_MASTER();
            reader.Read(out m_taskId);
            reader.Read(out m_targetPlayerID);
        }
        
        public PKT_C_GS_APPOINT_GROUP_MASTER(ref ContentReader reader)
        {
            this = new PKT_C_GS_APPOINT_GROUP_MASTER();
            reader.Read(out m_taskId);
            reader.Read(out m_targetPlayerID);
        }

        /// <summary>
        /// Writes the two fields in the same order the constructors read them.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_targetPlayerID);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_targetPlayerID);
        }

    }

    // 그룹 나가기 요청
    public struct PKT_C_GS_LEAVE_GROUP : IPKT
    {
        public Int32 m_taskId; // 패킷날릴때 서버에서 만든 rtt 체크용 ID

        /// <summary>
        /// The body holds only the task id.
        /// </summary>
        public PKT_C_GS_LEAVE_GROUP(ref Int32 taskId)
        {
            m_taskId = taskId;
        }
    
        public PKT_C_GS_LEAVE_GROUP(ref PKT_C_GS_LEAVE_GROUP rv)
        {
            m_taskId = rv.m_taskId;
        }

        /// <summary>
        /// Reads only the task id.
        /// </summary>
        public PKT_C_GS_LEAVE_GROUP(ref PacketReader reader)
        {
            this = new PKT_C_GS_LEAVE_GROUP();
            reader.Read(out m_taskId);
        }
        
        public PKT_C_GS_LEAVE_GROUP(ref ContentReader reader)
        {
            this = new PKT_C_GS_LEAVE_GROUP();
            reader.Read(out m_taskId);
        }

        /// <summary>
        /// Writes only the task id.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
        }

    }

    // 대기실 아이템 변경 요청
    public struct PKT_C_GS_WAITROOM_CHANGE_ITEM : IPKT
    {
        /// <summary>
        /// A plain int, unlike the ITEM_CODE enum fields elsewhere, so it is read and written with
        /// no cast.
        /// </summary>
        public int m_targetItemCode;
        /// <summary>
        /// Encodes itself through its own Deserialize and Serialize, so its wire layout is whatever
        /// those methods define. On the wire it comes after the target code.
        /// </summary>
        public TypeDefine.InventoryItem m_changedItem;

        public PKT_C_GS_WAITROOM_CHANGE_ITEM(ref int targetItemCode, ref TypeDefine.InventoryItem changedItem)
        {
            m_targetItemCode = targetItemCode;
            m_changedItem = changedItem;
        }
    
        /// <summary>
        /// Whether the copy shares state with rv depends on whether InventoryItem is a class or a
        /// struct.
        /// </summary>
        public PKT_C_GS_WAITROOM_CHANGE_ITEM(ref PKT_C_GS_WAITROOM_CHANGE_ITEM rv)
        {
            m_targetItemCode = rv.m_targetItemCode;
            m_changedItem = rv.m_changedItem;
        }

        /// <summary>
        /// Reads the int first and then hands the same reader to the nested item, which continues
        /// from the current position.
        /// </summary>
        public PKT_C_GS_WAITROOM_CHANGE_ITEM(ref PacketReader reader)
        {
            this = new PKT_C_GS_WAITROOM_CHANGE_ITEM();
            reader.Read(out m_targetItemCode);
            // Calling a method on this field inside the constructor needs the field to be already
            // assigned, which the earlier zeroed assignment provides.
            m_changedItem.Deserialize(ref reader);
        }
        
        public PKT_C_GS_WAITROOM_CHANGE_ITEM(ref ContentReader reader)
        {
            this = new PKT_C_GS_WAITROOM_CHANGE_ITEM();
            reader.Read(out m_targetItemCode);
            m_changedItem.Deserialize(ref reader);
        }

        /// <summary>
        /// Writes the target code and then lets the nested item append its own bytes. This order
        /// must match the reader constructors.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_targetItemCode);
            m_changedItem.Serialize(ref writer);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_targetItemCode);
            m_changedItem.Serialize(ref writer);
        }

    }

    // 대기실 아이템 프리셋 변경 요청
    public struct PKT_C_GS_WAITROOM_PRESET_CHANGE : IPKT
    {
        /// <summary>
        /// May be null. The wire format keeps null separate from an empty list.
        /// </summary>
        public List<byte> m_presetSlotList;

        /// <summary>
        /// Takes the list without ref and stores the same list reference, so later changes the
        /// caller makes to that list also change this packet.
        /// </summary>
        public PKT_C_GS_WAITROOM_PRESET_CHANGE(List<byte> presetSlotList)
        {
            m_presetSlotList = presetSlotList;
        }
    
        /// <summary>
        /// Copies the list reference only, so both packets share one list instance.
        /// </summary>
        public PKT_C_GS_WAITROOM_PRESET_CHANGE(ref PKT_C_GS_WAITROOM_PRESET_CHANGE rv)
        {
            m_presetSlotList = rv.m_presetSlotList;
        }

        /// <summary>
        /// Layout is a flag byte, then (only when the flag is 0) an int count followed by that many
        /// bytes.
        /// </summary>
        public PKT_C_GS_WAITROOM_PRESET_CHANGE(ref PacketReader reader)
        {
            this = new PKT_C_GS_WAITROOM_PRESET_CHANGE();
            
            byte temp_2 = 0;
            reader.Read(out temp_2);
            // A flag of 0 means the list is present. Any other flag value, not only 1, produces
            // null.
            if (temp_2 == 0)
            {
                m_presetSlotList = new List<byte>();
                int count = 0;
                // If count is zero or negative the loop never runs, and the result is an empty
                // list rather than null.
                reader.Read(out count);
                for (var i2 = 0; i2 < count; ++i2)
                {
                    byte temp_3 = 0;
                    reader.Read(out temp_3);
                    m_presetSlotList.Add(temp_3);
                }
            }
            else
            {
                // Reads nothing more after the flag, because a null list is written as the flag
                // byte alone.
                m_presetSlotList = null;
            }
        }
        
        /// <summary>
        /// Same layout as the PacketReader constructor: flag, count, then items.
        /// </summary>
        public PKT_C_GS_WAITROOM_PRESET_CHANGE(ref ContentReader reader)
        {
            this = new PKT_C_GS_WAITROOM_PRESET_CHANGE();
            
            byte temp_2 = 0;
            reader.Read(out temp_2);
            if (temp_2 == 0)
            {
                m_presetSlotList = new List<byte>();
                int count = 0;
                reader.Read(out count);
                for (var i2 = 0; i2 < count; ++i2)
                {
                    byte temp_3 = 0;
                    reader.Read(out temp_3);
                    m_presetSlotList.Add(temp_3);
                }
            }
            else
            {
                // A nonzero flag leaves the list null, matching the single byte that Serialize
                // writes for null.
                m_presetSlotList = null;
            }
        }

        /// <summary>
        /// For example, a list {2, 5} is written as flag 0, count 2 as an int, then bytes 2 and 5.
        /// A null list is written as the single byte 1.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            // An empty but non-null list still takes this branch, writing flag 0 and count 0, so
            // it reads back as an empty list.
            if (m_presetSlotList != null)
            {
                byte temp_2 = 0;
                writer.Write(temp_2);
                // The count is taken once before the loop, so the number of bytes written always
                // equals the count written before them.
                int count23 = m_presetSlotList.Count;
                writer.Write(count23);
                for (var i31 = 0; i31 < count23; ++i31)
                {
                    byte temp_3 = m_presetSlotList[i31];
                    writer.Write(temp_3);
                }
            }
            else
            {
                // This flag is the only byte written for a null list.
                byte temp_2 = 1;
                writer.Write(temp_2);
            }
        }

        /// <summary>
        /// Same encoding as the PacketWriter overload, so null and empty lists are told apart the
        /// same way in both formats.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {
            if (m_presetSlotList != null)
            {
                byte temp_2 = 0;
                writer.Write(temp_2);
                int count23 = m_presetSlotList.Count;
                writer.Write(count23);
                for (var i31 = 0; i31 < count23; ++i31)
                {
                    byte temp_3 = m_presetSlotList[i31];
                    writer.Write(temp_3);
                }
            }
            else
            {
                byte temp_2 = 1;
                writer.Write(temp_2);
            }
        }

    }

    // 대기실 준비 요청
    public struct PKT_C_GS_WAITROOM_READY : IPKT
    {
        /// <summary>
        /// This packet has no fields, and the reader constructor consumes nothing from the reader.
        /// </summary>
        public PKT_C_GS_WAITROOM_READY(ref PacketReader reader)
        {
        }
        
        public PKT_C_GS_WAITROOM_READY(ref ContentReader reader)
        {
        }

        /// <summary>
        /// Writes nothing, so the packet has an empty body in both formats.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
        }

        public void Serialize(ref ContentWriter writer)
        {
        }

    }

    // 대기실 준비 취소 요청
    public struct PKT_C_GS_WAITROOM_CANCEL_READY : IPKT
    {
        /// <summary>
        /// Like the ready request, this one has no fields and reads nothing.
        /// </summary>
        public PKT_C_GS_WAITROOM_CANCEL_READY(ref PacketReader reader)
        {
        }
        
        public PKT_C_GS_WAITROOM_CANCEL_READY(ref ContentReader reader)
        {
        }

        /// <summary>
        /// Writes nothing, so the body is empty.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
        }

        public void Serialize(ref ContentWriter writer)
        {
        }

    }

    // 클랜 생성 요청
    public struct PKT_C_GS_CREATE_CLAN : IPKT
    {
        public Int32 m_taskId; // 패킷날릴때 서버에서 만든 rtt 체크용 ID
        /// <summary>
        /// Written and read through the string overloads of the writer and reader, so its encoding
        /// is defined by those types.
        /// </summary>
        public string m_name;
        public Int16 m_markIndex;
        public bool m_isPublic;
        /// <summary>
        /// Sent as an int, unlike the one-byte enums in the matching and reward box packets.
        /// </summary>
        public TypeDefine.COUNTRYCODE_CODE m_countryCode;
        /// <summary>
        /// A 16-bit value sent without a cast or range check.
        /// </summary>
        public Int16 m_maxMember;

        /// <summary>
        /// Each of the six ref arguments is copied into its field. The name string is stored as the
        /// same reference.
        /// </summary>
        public PKT_C_GS_CREATE_CLAN(ref Int32 taskId, ref string name, ref Int16 markIndex, ref bool isPublic, ref TypeDefine.COUNTRYCODE_CODE countryCode, ref Int16 maxMember)
        {
            m_taskId = taskId;
            m_name = name;
            m_markIndex = markIndex;
            m_isPublic = isPublic;
            m_countryCode = countryCode;
            m_maxMember = maxMember;
        }
    
        public PKT_C_GS_CREATE_CLAN(ref PKT_C_GS_CREATE_CLAN rv)
        {
            m_taskId = rv.m_taskId;
            m_name = rv.m_name;
            m_markIndex = rv.m_markIndex;
            m_isPublic = rv.m_isPublic;
            m_countryCode = rv.m_countryCode;
            m_maxMember = rv.m_maxMember;
        }

        /// <summary>
        /// Wire order is task id, name, mark index, public flag, country code as int, then max
        /// members. Both Serialize overloads must keep this order.
        /// </summary>
        public PKT_C_GS_CREATE_CLAN(ref PacketReader reader)
        {
            this = new PKT_C_GS_CREATE_CLAN();
            reader.Read(out m_taskId);
            reader.Read(out m_name);
            reader.Read(out m_markIndex);
            reader.Read(out m_isPublic);

            // The int is cast to COUNTRYCODE_CODE without checking that it names a defined member.
            int temp_6 = 0; reader.Read(out temp_6); m_countryCode = (TypeDefine.COUNTRYCODE_CODE)temp_6;
            reader.Read(out m_maxMember);
        }
        
        public PKT_C_GS_CREATE_CLAN(ref ContentReader reader)
        {
            this = new PKT_C_GS_CREATE_CLAN();
            reader.Read(out m_taskId);
            reader.Read(out m_name);
            reader.Read(out m_markIndex);
            reader.Read(out m_isPublic);

            int temp_6 = 0; reader.Read(out temp_6); m_countryCode = (TypeDefine.COUNTRYCODE_CODE)temp_6;
            reader.Read(out m_maxMember);
        }

        /// <summary>
        /// Writes fields in the same order the reader constructors read them, with the country code
        /// widened to int.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_name);
            writer.Write(m_markIndex);
            writer.Write(m_isPublic);

            // Widened to int so the written width matches the int read in the constructors.
            int temp_6 = (int)m_countryCode; writer.Write(temp_6);
            writer.Write(m_maxMember);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_name);
            writer.Write(m_markIndex);
            writer.Write(m_isPublic);

            int temp_6 = (int)m_countryCode; writer.Write(temp_6);
            writer.Write(m_maxMember);
        }

    }

    // 클랜 검색 요청
    public struct PKT_C_GS_SEARCH_CLAN : IPKT
    {
        public Int32 m_taskId; // 패킷날릴때 서버에서 만든 rtt 체크용 ID
        /// <summary>
        /// Written through the string overload of the writer, like the clan name in the create
        /// request.
        /// </summary>
        public string m_clanName;
        /// <summary>
        /// Sent as an int, the same as in PKT_C_GS_CREATE_CLAN.
        /// </summary>
        public TypeDefine.COUNTRYCODE_CODE m_countryCode;
        public Int16 m_minScore;
        /// <summary>
        /// A plain byte sent without a cast, so member counts above 255 cannot be expressed.
        /// </summary>
        public byte m_minMemberCount;
        public bool m_isPublic;

        public PKT_C_GS_SEARCH_CLAN(ref Int32 taskId, ref string clanName, ref TypeDefine.COUNTRYCODE_CODE countryCode, ref Int16 minScore, ref byte minMemberCount, ref bool isPublic)
        {
            m_taskId = taskId;
            m_clanName = clanName;
            m_countryCode = countryCode;
            m_minScore = minScore;
            m_minMemberCount = minMemberCount;
            m_isPublic = isPublic;
        }
    
        public PKT_C_GS_SEARCH_CLAN(ref PKT_C_GS_SEARCH_CLAN rv)
        {
            m_taskId = rv.m_taskId;
            m_clanName = rv.m_clanName;
            m_countryCode = rv.m_countryCode;
            m_minScore = rv.m_minScore;
            m_minMemberCount = rv.m_minMemberCount;
            m_isPublic = rv.m_isPublic;
        }

        /// <summary>
        /// The field order differs from the create request: name, country code, minimum score,
        /// minimum member count, then the public flag.
        /// </summary>
        public PKT_C_GS_SEARCH_CLAN(ref PacketReader reader)
        {
            this = new PKT_C_GS_SEARCH_CLAN();
            reader.Read(out m_taskId);
            reader.Read(out m_clanName);

            // The country code is read as an int and cast back to the enum without a range check.
            int temp_3 = 0; reader.Read(out temp_3); m_countryCode = (TypeDefine.COUNTRYCODE_CODE)temp_3;
            reader.Read(out m_minScore);
            reader.Read(out m_minMemberCount);
            reader.Read(out m_isPublic);
        }
        
        public PKT_C_GS_SEARCH_CLAN(ref ContentReader reader)
        {
            this = new PKT_C_GS_SEARCH_CLAN();
            reader.Read(out m_taskId);
            reader.Read(out m_clanName);

            int temp_3 = 0; reader.Read(out temp_3); m_countryCode = (TypeDefine.COUNTRYCODE_CODE)temp_3;
            reader.Read(out m_minScore);
            reader.Read(out m_minMemberCount);
            reader.Read(out m_isPublic);
        }

        /// <summary>
        /// Writes the fields in the same order the reader constructors read them, with the country
        /// code widened to int.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_clanName);

            int temp_3 = (int)m_countryCode; writer.Write(temp_3);
            writer.Write(m_minScore);
            writer.Write(m_minMemberCount);
            writer.Write(m_isPublic);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_clanName);

            int temp_3 = (int)m_countryCode; writer.Write(temp_3);
            writer.Write(m_minScore);
            writer.Write(m_minMemberCount);
            writer.Write(m_isPublic);
        }

    }

    // 클랜 정보 요청
    public struct PKT_C_GS_GET_CLAN_INFO : IPKT
    {
        public Int32 m_taskId; // 패킷날릴때 서버에서 만든 rtt 체크용 ID
        /// <summary>
        /// A 64-bit clan id sent after the task id.
        /// </summary>
        public Int64 m_clanID;

        public PKT_C_GS_GET_CLAN_INFO(ref Int32 taskId, ref Int64 clanID)
        {
            m_taskId = taskId;
            m_clanID = clanID;
        }
    
        public PKT_C_GS_GET_CLAN_INFO(ref PKT_C_GS_GET_CLAN_INFO rv)
        {
            m_taskId = rv.m_taskId;
            m_clanID = rv.m_clanID;
        }

        /// <summary>
        /// Reads the task id and then the clan id.
        /// </summary>
        public PKT_C_GS_GET_CLAN_INFO(ref PacketReader reader)
        {
            this = new PKT_C_GS_GET_CLAN_INFO();
            reader.Read(out m_taskId);
            reader.Read(out m_clanID);
        }
        
        public PKT_C_GS_GET_CLAN_INFO(ref ContentReader reader)
        {
            this = new PKT_C_GS_GET_CLAN_INFO();
            reader.Read(out m_taskId);
            reader.Read(out m_clanID);
        }

        /// <summary>
        /// Writes the two fields in the order the readers expect.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_clanID);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_clanID);
        }

    }

    // 클랜 채팅 로그 요청
    public struct PKT_C_GS_GET_CLAN_CHAT_LOG : IPKT
    {
        public Int32 m_taskId; // 패킷날릴때 서버에서 만든 rtt 체크용 ID

        /// <summary>
        /// The body holds only the task id.
        /// </summary>
        public PKT_C_GS_GET_CLAN_CHAT_LOG(ref Int32 taskId)
        {
            m_taskId = taskId;
        }
    
        public PKT_C_GS_GET_CLAN_CHAT_LOG(ref PKT_C_GS_GET_CLAN_CHAT_LOG rv)
        {
            m_taskId = rv.m_taskId;
        }

        /// <summary>
        /// Reads only the task id.
        /// </summary>
        public PKT_C_GS_GET_CLAN_CHAT_LOG(ref PacketReader reader)
        {
            this = new PKT_C_GS_GET_CLAN_CHAT_LOG();
            reader.Read(out m_taskId);
        }
        
        public PKT_C_GS_GET_CLAN_CHAT_LOG(ref ContentReader reader)
        {
            this = new PKT_C_GS_GET_CLAN_CHAT_LOG();
            reader.Read(out m_taskId);
        }

        /// <summary>
        /// Writes only the task id, so this request carries no further data.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
        }

    }

}
