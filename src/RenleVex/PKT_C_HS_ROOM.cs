/*
 * Defines network message structs that implement IPKT. Each struct turns its fields into a byte
 * stream with Serialize and rebuilds them with a constructor that takes a PacketReader or a
 * ContentReader. The two reader constructors and the two Serialize overloads of a struct follow
 * one field order, so a change to any of the four must be made to all of them. Most structs also
 * have a field-wise constructor and a copy constructor. Enums travel as a cast int or byte. A list
 * or object that may be null is preceded by one flag byte, where 0 means a value follows and 1
 * means null.
 */
using System;
using System.Collections.Generic;
using TalnoLia;

namespace RenleVex
{
	/// <summary>
	/// Wire form is the owner's own serialized record followed directly by the map object id, with
	/// no length or flag bytes between them.
	/// </summary>
	public struct PKT_C_HS_PICK_MAPOBJECT : IPKT
	{
		// Owner
		public TypeDefine.ObjectInfo m_owner;
		
		// 게임내 맵 오브젝트
		public System.UInt16 m_objectId;
		
		/// <summary>
		/// The ref parameters are only read, never written back; each value is stored in the
		/// matching field.
		/// </summary>
		public PKT_C_HS_PICK_MAPOBJECT(ref TypeDefine.ObjectInfo owner, ref System.UInt16 objectId) 
		{
			m_owner = owner;
			m_objectId = objectId;
		}
		
		/// <summary>
		/// Copies each field from rv in declaration order; plain assignment is all that happens,
		/// with no deep clone of anything the fields refer to.
		/// </summary>
		public PKT_C_HS_PICK_MAPOBJECT(ref PKT_C_HS_PICK_MAPOBJECT rv) 
		{
			m_owner = rv.m_owner;
			m_objectId = rv.m_objectId;
		}

		/// <summary>
		/// Reads owner first, then the id, the same order both Serialize overloads write them; the
		/// reader advances past exactly these two items.
		/// </summary>
		public PKT_C_HS_PICK_MAPOBJECT(ref PacketReader reader) 
		{
			// Resetting this to the default instance makes every field assigned before anything is
			// read, so members of the struct's own fields can be called in a struct constructor.
			this = new PKT_C_HS_PICK_MAPOBJECT();

			m_owner.Deserialize(ref reader);
			reader.Read(out m_objectId);
		}
		
		/// <summary>
		/// Mirrors the PacketReader constructor step for step over a ContentReader; a field added
		/// to one must be added to the other and to both Serialize overloads.
		/// </summary>
		public PKT_C_HS_PICK_MAPOBJECT(ref ContentReader reader)
		{
		    this = new PKT_C_HS_PICK_MAPOBJECT();

            m_owner.Deserialize(ref reader);
            reader.Read(out m_objectId);
        }
		
		/// <summary>
		/// Writes owner then id, the order both reader constructors expect.
		/// </summary>
		public void Serialize(ref PacketWriter writer)
		{
			m_owner.Serialize(ref writer);
			writer.Write(m_objectId);
		}
		
        /// <summary>
        /// Same two writes as the PacketWriter overload, so either writer produces the layout the
        /// matching reader expects.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {
            m_owner.Serialize(ref writer);
            writer.Write(m_objectId);
        }
    };
	
	/// <summary>
	/// Layout on the wire is two codes sent as ints, the caster record, two vector records, an
	/// optional target list, then level, action type as one byte and the cancel id.
	/// </summary>
	public struct PKT_C_HS_SPAWN_BUFF : IPKT
	{
        // BUFF 데이터
        public TypeDefine.BUFF_CODE m_buffCode;               // 사용된 BUFF 아이템 코드
        public TypeDefine.ITEM_CODE m_itemCode;               // BUFF 아이템 장착 코드
        public TypeDefine.ObjectInfo m_caster;                // 시전자
        public TypeDefine.Vector3D m_effecPos;                // Effect 위치
        public TypeDefine.Vector3D m_effectRot;               // Effect 방향
        public List<TypeDefine.CommandTarget> m_targetList;   // 타겟 정보 리스트
        public System.Int16 m_level;                          // Buff 강도
        public TypeDefine.ACTION_TYPE m_actionType;           // 동작 분류
        public System.UInt16 m_cancelBuffId;                  // 제거할 BUFF 아이디
		
		/// <summary>
		/// The list is stored as the same object passed in, so targets the caller adds or removes
		/// later show up when this packet is serialized.
		/// </summary>
		public PKT_C_HS_SPAWN_BUFF(
            ref TypeDefine.BUFF_CODE buffCode, 
            ref TypeDefine.ITEM_CODE itemCode, 
            ref TypeDefine.ObjectInfo caster, 
            ref TypeDefine.Vector3D effecPos, 
            ref TypeDefine.Vector3D effectRot, 
            List<TypeDefine.CommandTarget> targetList, 
            ref System.Int16 level,
            ref TypeDefine.ACTION_TYPE actionType,
            ref System.UInt16 cancelBuffId) 
		{
			m_buffCode = buffCode;
			m_itemCode = itemCode;
            m_caster = caster;
            m_effecPos = effecPos;
            m_effectRot = effectRot;
            m_targetList = targetList;
            m_level = level;
            m_actionType = actionType;
            m_cancelBuffId = cancelBuffId;
		}
		
		/// <summary>
		/// The copy shares m_targetList with rv, so changing the list through either packet changes
		/// what both serialize.
		/// </summary>
		public PKT_C_HS_SPAWN_BUFF(ref PKT_C_HS_SPAWN_BUFF rv) 
		{
            m_buffCode = rv.m_buffCode;
            m_itemCode = rv.m_itemCode;
            m_caster = rv.m_caster;
            m_effecPos = rv.m_effecPos;
            m_effectRot = rv.m_effectRot;
            m_targetList = rv.m_targetList;
            m_level = rv.m_level;
            m_actionType = rv.m_actionType;
            m_cancelBuffId = rv.m_cancelBuffId;
		}

		/// <summary>
		/// Reads in this order: buff code, item code, caster, position, rotation, list flag,
		/// optional count and targets, level, action type, cancel id; a reader not at the start of
		/// this layout yields shifted values.
		/// </summary>
		public PKT_C_HS_SPAWN_BUFF(ref PacketReader reader) 
		{
			this = new PKT_C_HS_SPAWN_BUFF();

			// Codes arrive as ints and are cast to the enum with no range check, so a number with
			// no named member is kept as is.
			int int_buffCode;
			reader.Read(out int_buffCode);
			m_buffCode = (TypeDefine.BUFF_CODE)int_buffCode;
			
			int int_itemCode;
			reader.Read(out int_itemCode);
			m_itemCode = (TypeDefine.ITEM_CODE)int_itemCode;
			
			m_caster.Deserialize(ref reader);
			
			m_effecPos.Deserialize(ref reader);
			
			m_effectRot.Deserialize(ref reader);
			
			// A zero flag means a count and targets follow; any nonzero flag gives a null list and
			// no count is read, which matches the 1 that Serialize writes for null.
			byte array_targetListNull = 0;
			reader.Read(out array_targetListNull);
			if (array_targetListNull == 0)
			{
				// Flag 0 always yields a list object, even for a count of zero, so an empty list
				// written by Serialize reads back as empty, not null.
				m_targetList = new List<TypeDefine.CommandTarget>();
				
				int array_targetListCount = 0;
				reader.Read(out array_targetListCount);
				// The loop runs count times and a zero or negative count adds nothing. Example:
				// flag 0, count 2 and two target records give a list of two, each filled in order
				// by CommandTarget.Deserialize.
				for (int i=0; i<array_targetListCount;++i)
				{
					TypeDefine.CommandTarget value = new TypeDefine.CommandTarget();
					value.Deserialize(ref reader);
					m_targetList.Add(value);
				}
			}
			else
			{
				m_targetList = null;
			}
			
			reader.Read(out m_level);
			
			// The action type is one byte on the wire, unlike the int-sized codes read above.
			byte byte_actionType;
			reader.Read(out byte_actionType);
			m_actionType = (TypeDefine.ACTION_TYPE)byte_actionType;
			
			// The cancel id is the last item, so nothing of this packet is left in the reader
			// after it.
			reader.Read(out m_cancelBuffId);
		}
		
		/// <summary>
		/// Same sequence as the PacketReader constructor, including the null flag rule for the
		/// target list.
		/// </summary>
		public PKT_C_HS_SPAWN_BUFF(ref ContentReader reader)
		{
		    this = new PKT_C_HS_SPAWN_BUFF();

            int int_buffCode;
            reader.Read(out int_buffCode);
            m_buffCode = (TypeDefine.BUFF_CODE)int_buffCode;

            int int_itemCode;
            reader.Read(out int_itemCode);
            m_itemCode = (TypeDefine.ITEM_CODE)int_itemCode;

            m_caster.Deserialize(ref reader);

            m_effecPos.Deserialize(ref reader);

            m_effectRot.Deserialize(ref reader);

            byte array_targetListNull = 0;
            reader.Read(out array_targetListNull);
            if (array_targetListNull == 0)
            {
                m_targetList = new List<TypeDefine.CommandTarget>();

                int array_targetListCount = 0;
                reader.Read(out array_targetListCount);
                for (int i = 0; i < array_targetListCount; ++i)
                {
                    TypeDefine.CommandTarget value = new TypeDefine.CommandTarget();
                    value.Deserialize(ref reader);
                    m_targetList.Add(value);
                }
            }
            else
            {
                m_targetList = null;
            }

            reader.Read(out m_level);

            byte byte_actionType;
            reader.Read(out byte_actionType);
            m_actionType = (TypeDefine.ACTION_TYPE)byte_actionType;

            reader.Read(out m_cancelBuffId);
        }
		
		/// <summary>
		/// Writes fields in the exact order the reader constructors read them; reordering here
		/// without doing the same in all four methods makes the other side decode wrong values.
		/// </summary>
		public void Serialize(ref PacketWriter writer)
		{
			// Enum codes are widened to int so they take the int slot the reader expects for them.
			int int_buffCode = (int)m_buffCode;
			writer.Write(int_buffCode);
			
			int int_itemCode = (int)m_itemCode;
			writer.Write(int_itemCode);
			
			m_caster.Serialize(ref writer);
			
			m_effecPos.Serialize(ref writer);
			
			m_effectRot.Serialize(ref writer);
			
			// Example: a list with three targets is written as byte 0, int 3, then three target
			// records; a null list is written as the single byte 1 and no count.
			if (m_targetList != null)
			{
				byte array_targetListNull = 0;
				writer.Write(array_targetListNull);
				
				// The count written must equal the number of records that follow, since the reader
				// loops exactly that many times.
				int array_targetListCount = m_targetList.Count;
				writer.Write(array_targetListCount);
				for (int i=0; i<array_targetListCount;++i)
				{
					m_targetList[i].Serialize(ref writer);
				}
			}
			else
			{
				// NULL 여부를 1 byte 표시
				byte array_targetListNull = 1;
				writer.Write(array_targetListNull);
			}
			
			writer.Write(m_level);
			
			// The wire gives the action type one byte, so only values 0 to 255 come back unchanged
			// after the reader casts the byte back.
			byte byte_actionType = (byte)m_actionType;
			writer.Write(byte_actionType);
			
			writer.Write(m_cancelBuffId);
		}
		
        /// <summary>
        /// ContentWriter twin of the method above; both must keep the same flag values, 0 for a
        /// list and 1 for null.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {   
            int int_buffCode = (int)m_buffCode;
            writer.Write(int_buffCode);

            int int_itemCode = (int)m_itemCode;
            writer.Write(int_itemCode);

            m_caster.Serialize(ref writer);

            m_effecPos.Serialize(ref writer);

            m_effectRot.Serialize(ref writer);

            if (m_targetList != null)
            {
                byte array_targetListNull = 0;
                writer.Write(array_targetListNull);

                int array_targetListCount = m_targetList.Count;
                writer.Write(array_targetListCount);
                for (int i = 0; i < array_targetListCount; ++i)
                {
                    m_targetList[i].Serialize(ref writer);
                }
            }
            else
            {
                // NULL 여부를 1 byte 표시
                byte array_targetListNull = 1;
                writer.Write(array_targetListNull);
            }

            writer.Write(m_level);

            byte byte_actionType = (byte)m_actionType;
            writer.Write(byte_actionType);

            writer.Write(m_cancelBuffId);
        }
    };
	
	/// <summary>
	/// Four items are written back to back: the owner record, then three UInt16 values in
	/// declaration order.
	/// </summary>
	public struct PKT_C_HS_SYNC_GEAR : IPKT
	{
        // 동작 수행자
        public TypeDefine.ObjectInfo m_owner;
    	
    	// 현재 진행중인 Action 코드
    	public System.UInt16 m_actionId;
    	
    	// 몇번째 Gear의 값인지
    	public System.UInt16 m_syncIndex;
    	
    	/// <summary>
    	/// Written last, after m_syncIndex; no enum cast is applied, so it travels as a plain
    	/// UInt16.
    	/// </summary>
    	public System.UInt16 m_syncType;
    	
		public PKT_C_HS_SYNC_GEAR(ref TypeDefine.ObjectInfo owner, ref System.UInt16 actionId, ref System.UInt16 syncIndex, ref System.UInt16 syncType) 
		{
			m_owner = owner;
			m_actionId = actionId;
			m_syncIndex = syncIndex;
			m_syncType = syncType;
		}
		
		public PKT_C_HS_SYNC_GEAR(ref PKT_C_HS_SYNC_GEAR rv) 
		{
			m_owner = rv.m_owner;
			m_actionId = rv.m_actionId;
			m_syncIndex = rv.m_syncIndex;
			m_syncType = rv.m_syncType;
		}

		/// <summary>
		/// Reads owner, action id, sync index and sync type in that order, matching Serialize.
		/// </summary>
		public PKT_C_HS_SYNC_GEAR(ref PacketReader reader) 
		{
			this = new PKT_C_HS_SYNC_GEAR();

			m_owner.Deserialize(ref reader);
			
			reader.Read(out m_actionId);
			
			reader.Read(out m_syncIndex);
			
			reader.Read(out m_syncType);
		}
		
		
		public PKT_C_HS_SYNC_GEAR(ref ContentReader reader)
		{
		    this = new PKT_C_HS_SYNC_GEAR();

            m_owner.Deserialize(ref reader);

            reader.Read(out m_actionId);

            reader.Read(out m_syncIndex);

            reader.Read(out m_syncType);
        }
		
		
		/// <summary>
		/// Writes the owner record first, then the three UInt16 values in the order the readers
		/// read them.
		/// </summary>
		public void Serialize(ref PacketWriter writer)
		{
			m_owner.Serialize(ref writer);
			
			writer.Write(m_actionId);
			
			writer.Write(m_syncIndex);
			
			writer.Write(m_syncType);
		}

     
        public void Serialize(ref ContentWriter writer)
        {
            m_owner.Serialize(ref writer);

            writer.Write(m_actionId);

            writer.Write(m_syncIndex);

            writer.Write(m_syncType);
        }
    };
	
	/// <summary>
	/// Two ObjectInfo records, caster first then target; swapping the read or write order would
	/// swap the two roles on the receiving side.
	/// </summary>
	public struct PKT_C_HS_RESURRECT_ACTOR : IPKT
	{
        // BUFF 시전자
        public TypeDefine.ObjectInfo m_caster;
    	
    	// 소유자 정보
    	public TypeDefine.ObjectInfo m_target;
		
		public PKT_C_HS_RESURRECT_ACTOR(ref TypeDefine.ObjectInfo caster, ref TypeDefine.ObjectInfo target) 
		{
			m_caster = caster;
			m_target = target;
		}
		
		public PKT_C_HS_RESURRECT_ACTOR(ref PKT_C_HS_RESURRECT_ACTOR rv) 
		{
			m_caster = rv.m_caster;
			m_target = rv.m_target;
		}

		/// <summary>
		/// Reads caster then target, each by its own Deserialize.
		/// </summary>
		public PKT_C_HS_RESURRECT_ACTOR(ref PacketReader reader) 
		{
			this = new PKT_C_HS_RESURRECT_ACTOR();

			m_caster.Deserialize(ref reader);
			
			m_target.Deserialize(ref reader);
		}
		
		public PKT_C_HS_RESURRECT_ACTOR(ref ContentReader reader)
		{
		    this = new PKT_C_HS_RESURRECT_ACTOR();

            m_caster.Deserialize(ref reader);

            m_target.Deserialize(ref reader);
        }
		
		public void Serialize(ref PacketWriter writer)
		{
			m_caster.Serialize(ref writer);
			
			m_target.Serialize(ref writer);
		}
		
        public void Serialize(ref ContentWriter writer)
        {
            m_caster.Serialize(ref writer);

            m_target.Serialize(ref writer);
        }
    };
	
	/// <summary>
	/// The chat type is one byte, followed by the name and message strings in that order; the
	/// string encoding is left to the reader and writer types.
	/// </summary>
	public struct PKT_C_HS_CHAT : IPKT
	{	
	    // 채팅 타입
	    public TypeDefine.CHAT_TYPE m_type;
	    
	    // 방 내부에서 유일한 닉네임
	    public System.String m_name;
        
        // 채팅 문자열
        public System.String m_chatMessage;
		
		public PKT_C_HS_CHAT(ref TypeDefine.CHAT_TYPE type, ref System.String name, ref System.String chatMessage) 
		{
			m_type = type;
			m_name = name;
			m_chatMessage = chatMessage;
		}
		
		public PKT_C_HS_CHAT(ref PKT_C_HS_CHAT rv) 
		{
			m_type = rv.m_type;
			m_name = rv.m_name;
			m_chatMessage = rv.m_chatMessage;
		}

		public PKT_C_HS_CHAT(ref PacketReader reader) 
		{
			this = new PKT_C_HS_CHAT();

			// The type is read as a byte and cast, mirroring the (byte) cast in Serialize, so only
			// chat types 0 to 255 survive a round trip.
			byte byte_type;
			reader.Read(out byte_type);
			m_type = (TypeDefine.CHAT_TYPE)byte_type;
			
			// Name comes before message; both Serialize overloads keep this order.
			reader.Read(out m_name);
			
			reader.Read(out m_chatMessage);
		}
		
		public PKT_C_HS_CHAT(ref ContentReader reader)
		{
		    this = new PKT_C_HS_CHAT();

            byte byte_type;
            reader.Read(out byte_type);
            m_type = (TypeDefine.CHAT_TYPE)byte_type;

            reader.Read(out m_name);

            reader.Read(out m_chatMessage);
        }
		
		public void Serialize(ref PacketWriter writer)
		{
			// One byte for the type, then the two strings as handed to the writer.
			byte byte_type = (byte)m_type;
			writer.Write(byte_type);
			
			writer.Write(m_name);
			
			writer.Write(m_chatMessage);
		}
		
		public void Serialize(ref ContentWriter writer)
		{
		    byte byte_type = (byte)m_type;
		    writer.Write(byte_type);

            writer.Write(m_name);

            writer.Write(m_chatMessage);
        }
    };
	
	// 캐릭터 프리셋 Number 변경
	public struct PKT_C_HS_CHANGE_PRESET : IPKT
	{
        // No.
        public System.Byte m_presetNo;
		
		/// <summary>
		/// The whole payload is the single preset byte, so nothing else is read or written for this
		/// message.
		/// </summary>
		public PKT_C_HS_CHANGE_PRESET(ref System.Byte presetNo) 
		{
			m_presetNo = presetNo;
		}
		
		public PKT_C_HS_CHANGE_PRESET(ref PKT_C_HS_CHANGE_PRESET rv) 
		{
			m_presetNo = rv.m_presetNo;
		}

		/// <summary>
		/// Reads one byte and nothing more.
		/// </summary>
		public PKT_C_HS_CHANGE_PRESET(ref PacketReader reader) 
		{
			this = new PKT_C_HS_CHANGE_PRESET();

			reader.Read(out m_presetNo);
		}
		
		public PKT_C_HS_CHANGE_PRESET(ref ContentReader reader)
		{
		    this = new PKT_C_HS_CHANGE_PRESET();

            reader.Read(out m_presetNo);
        }
		
		public void Serialize(ref PacketWriter writer)
		{
			writer.Write(m_presetNo);
		}
		
		public void Serialize(ref ContentWriter writer)
		{
		    writer.Write(m_presetNo);
        }
    };
	
	// AI 수정용 강제 변경 패킷
	public struct PKT_C_HS_CHANGE_PLAYER_ITEM : IPKT
	{
        // 캐릭터
        public TypeDefine.ITEM_CODE m_character;
        
        // 무기
        public TypeDefine.ITEM_CODE m_weapon;
        
        // 기어 1
        public TypeDefine.ITEM_CODE m_gear1;
        
        // 기어 2
        public TypeDefine.ITEM_CODE m_gear2;
        
        // 훈련장 생성할 적의 레벨
        public System.UInt16 m_enemyLevel;
		
		/// <summary>
		/// Item codes are held as enums but each goes over the wire as an int, with the enemy level
		/// as a UInt16 last.
		/// </summary>
		public PKT_C_HS_CHANGE_PLAYER_ITEM(ref TypeDefine.ITEM_CODE character, ref TypeDefine.ITEM_CODE weapon, ref TypeDefine.ITEM_CODE gear1, ref TypeDefine.ITEM_CODE gear2, ref System.UInt16 enemyLevel) 
		{
			m_character = character;
			m_weapon = weapon;
			m_gear1 = gear1;
			m_gear2 = gear2;
			m_enemyLevel = enemyLevel;
		}
		
		public PKT_C_HS_CHANGE_PLAYER_ITEM(ref PKT_C_HS_CHANGE_PLAYER_ITEM rv) 
		{
			m_character = rv.m_character;
			m_weapon = rv.m_weapon;
			m_gear1 = rv.m_gear1;
			m_gear2 = rv.m_gear2;
			m_enemyLevel = rv.m_enemyLevel;
		}

		/// <summary>
		/// Reads four ints in the order character, weapon, gear1, gear2, casting each to ITEM_CODE,
		/// then the level.
		/// </summary>
		public PKT_C_HS_CHANGE_PLAYER_ITEM(ref PacketReader reader) 
		{
			this = new PKT_C_HS_CHANGE_PLAYER_ITEM();

			int int_character;
			reader.Read(out int_character);
			m_character = (TypeDefine.ITEM_CODE)int_character;
			
			int int_weapon;
			reader.Read(out int_weapon);
			m_weapon = (TypeDefine.ITEM_CODE)int_weapon;
			
			int int_gear1;
			reader.Read(out int_gear1);
			m_gear1 = (TypeDefine.ITEM_CODE)int_gear1;
			
			int int_gear2;
			reader.Read(out int_gear2);
			m_gear2 = (TypeDefine.ITEM_CODE)int_gear2;
			
			reader.Read(out m_enemyLevel);
		}
		
		public PKT_C_HS_CHANGE_PLAYER_ITEM(ref ContentReader reader)
		{
		    this = new PKT_C_HS_CHANGE_PLAYER_ITEM();

            int int_character;
            reader.Read(out int_character);
            m_character = (TypeDefine.ITEM_CODE)int_character;

            int int_weapon;
            reader.Read(out int_weapon);
            m_weapon = (TypeDefine.ITEM_CODE)int_weapon;

            int int_gear1;
            reader.Read(out int_gear1);
            m_gear1 = (TypeDefine.ITEM_CODE)int_gear1;

            int int_gear2;
            reader.Read(out int_gear2);
            m_gear2 = (TypeDefine.ITEM_CODE)int_gear2;

            reader.Read(out m_enemyLevel);
        }


        /// <summary>
        /// Widens each code to int in the same order the readers cast them back.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
		{
			int int_character = (int)m_character;
			writer.Write(int_character);
			
			int int_weapon = (int)m_weapon;
			writer.Write(int_weapon);
			
			int int_gear1 = (int)m_gear1;
			writer.Write(int_gear1);
			
			int int_gear2 = (int)m_gear2;
			writer.Write(int_gear2);
			
			writer.Write(m_enemyLevel);
		}
		
        public void Serialize(ref ContentWriter writer)
        {
            int int_character = (int)m_character;
            writer.Write(int_character);

            int int_weapon = (int)m_weapon;
            writer.Write(int_weapon);

            int int_gear1 = (int)m_gear1;
            writer.Write(int_gear1);
            
            int int_gear2 = (int)m_gear2;
            writer.Write(int_gear2);

            writer.Write(m_enemyLevel);
        }
    };
    
	// 훈련장 초기화
	public struct PKT_C_HS_TRAINING_RESET : IPKT
	{
		
		/// <summary>
		/// The packet has no body: both readers consume nothing and both Serialize overloads write
		/// nothing, and there are no fields to fill.
		/// </summary>
		public PKT_C_HS_TRAINING_RESET(ref PacketReader reader) 
		{
		}
		
		public PKT_C_HS_TRAINING_RESET(ref ContentReader reader)
		{
        }
		
		/// <summary>
		/// Writes zero bytes.
		/// </summary>
		public void Serialize(ref PacketWriter writer)
		{
		}
		
		public void Serialize(ref ContentWriter writer)
		{
		}
    };
    
	// Action Command 매칭 패킷
	public struct PKT_C_HS_EAOBJECT_CONTROL : IPKT
	{
    	// EAObject id
    	public System.UInt16 m_objectId;
    	
    	// Action Code값
    	public TypeDefine.ACTION_CODE m_actionCode;
    	
    	// 선행 완료 조건
    	public System.UInt16 m_commandId;
    	
    	// 선행 해제된 대상 정보
    	public TypeDefine.ObjectInfo m_targetInfo;
    	
    	// 선행 해제된 대상위치
    	public TypeDefine.Vector3D m_targetPos;
    	
    	// 선행 해제된 대상방향
    	public TypeDefine.Vector3D m_targetRot;
    	
    	// 사용중 범위 지정
    	public TypeDefine.OCCUPYING_AREA m_area;
		
		/// <summary>
		/// Stores all seven values as given; the ref parameters are only read.
		/// </summary>
		public PKT_C_HS_EAOBJECT_CONTROL(
            ref System.UInt16 objectId,
            ref TypeDefine.ACTION_CODE actionCode,
            ref System.UInt16 commandId,
            ref TypeDefine.ObjectInfo targetInfo,
            ref TypeDefine.Vector3D targetPos,
            ref TypeDefine.Vector3D targetRot,
            ref TypeDefine.OCCUPYING_AREA area) 
		{
			m_objectId = objectId;
			m_actionCode = actionCode;
            m_commandId = commandId;
            m_targetInfo = targetInfo;
            m_targetPos = targetPos;
            m_targetRot = targetRot;
            m_area = area;
		}
		
		public PKT_C_HS_EAOBJECT_CONTROL(ref PKT_C_HS_EAOBJECT_CONTROL rv) 
		{
			m_objectId = rv.m_objectId;
			m_actionCode = rv.m_actionCode;
            m_commandId = rv.m_commandId;
            m_targetInfo = rv.m_targetInfo;
            m_targetPos = rv.m_targetPos;
            m_targetRot = rv.m_targetRot;
            m_area = rv.m_area;
		}

		/// <summary>
		/// Order on the wire: object id, action code as one byte, command id, target record,
		/// position, rotation, area as one byte.
		/// </summary>
		public PKT_C_HS_EAOBJECT_CONTROL(ref PacketReader reader) 
		{
			this = new PKT_C_HS_EAOBJECT_CONTROL();

			reader.Read(out m_objectId);
			
			// The action code is narrowed to one byte by Serialize, so only values 0 to 255 come
			// back unchanged here.
			byte byte_actionCode;
			reader.Read(out byte_actionCode);
			m_actionCode = (TypeDefine.ACTION_CODE)byte_actionCode;
			
			reader.Read(out m_commandId);
			
			m_targetInfo.Deserialize(ref reader);
			
			m_targetPos.Deserialize(ref reader);
			
			m_targetRot.Deserialize(ref reader);
			
			// The area is the last byte; it is cast to OCCUPYING_AREA with no check that the value
			// names a member.
			byte byte_area;
			reader.Read(out byte_area);
			m_area = (TypeDefine.OCCUPYING_AREA)byte_area;
		}
		
		public PKT_C_HS_EAOBJECT_CONTROL(ref ContentReader reader)
		{
		    this = new PKT_C_HS_EAOBJECT_CONTROL();

            reader.Read(out m_objectId);

            byte byte_actionCode;
            reader.Read(out byte_actionCode);
            m_actionCode = (TypeDefine.ACTION_CODE)byte_actionCode;

            reader.Read(out m_commandId);

            m_targetInfo.Deserialize(ref reader);

            m_targetPos.Deserialize(ref reader);

            m_targetRot.Deserialize(ref reader);

            byte byte_area;
            reader.Read(out byte_area);
            m_area = (TypeDefine.OCCUPYING_AREA)byte_area;
        }
		
		/// <summary>
		/// Writes the seven items in the order the reader constructors expect, narrowing both enums
		/// to a byte.
		/// </summary>
		public void Serialize(ref PacketWriter writer)
		{
			writer.Write(m_objectId);
			
			byte byte_actionCode = (byte)m_actionCode;
			writer.Write(byte_actionCode);
			
			writer.Write(m_commandId);
			
			m_targetInfo.Serialize(ref writer);
			
			m_targetPos.Serialize(ref writer);
			
			m_targetRot.Serialize(ref writer);
			
			byte byte_area = (byte)m_area;
			writer.Write(byte_area);
		}
		
        /// <summary>
        /// Same sequence as the PacketWriter overload over a ContentWriter.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {
			writer.Write(m_objectId);

			byte byte_actionCode = (byte)m_actionCode;
			writer.Write(byte_actionCode);

			writer.Write(m_commandId);

			m_targetInfo.Serialize(ref writer);

			m_targetPos.Serialize(ref writer);

			m_targetRot.Serialize(ref writer);

			byte byte_area = (byte)m_area;
			writer.Write(byte_area);
        }

        };
    
	/// <summary>
	/// Payload is two UInt16 ids, the object id first and the target id second.
	/// </summary>
	public struct PKT_C_HS_OBJECT_TARGET : IPKT
	{
        // EAObject id
        public System.UInt16 m_objectId;
    	
    	// 타겟 Actor ObjectId
    	public System.UInt16 m_targetObjectID;
		
		public PKT_C_HS_OBJECT_TARGET(ref System.UInt16 objectId, ref System.UInt16 targetObjectID) 
		{
			m_objectId = objectId;
			m_targetObjectID = targetObjectID;
		}
		
		public PKT_C_HS_OBJECT_TARGET(ref PKT_C_HS_OBJECT_TARGET rv) 
		{
			m_objectId = rv.m_objectId;
			m_targetObjectID = rv.m_targetObjectID;
		}

		/// <summary>
		/// Reads the two ids in the order Serialize writes them.
		/// </summary>
		public PKT_C_HS_OBJECT_TARGET(ref PacketReader reader) 
		{
			this = new PKT_C_HS_OBJECT_TARGET();

			reader.Read(out m_objectId);
			
			reader.Read(out m_targetObjectID);
		}
		
		public PKT_C_HS_OBJECT_TARGET(ref ContentReader reader)
		{
		    this = new PKT_C_HS_OBJECT_TARGET();

            reader.Read(out m_objectId);

            reader.Read(out m_targetObjectID);
        }
		
		public void Serialize(ref PacketWriter writer)
		{
			writer.Write(m_objectId);
			
			writer.Write(m_targetObjectID);
		}
		
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_objectId);

            writer.Write(m_targetObjectID);
        }
    };
	
	/// <summary>
	/// The whole payload is one UInt16 actor id; REQUEST_BATTLE_RESULT below has the same layout.
	/// </summary>
	public struct PKT_C_HS_REQUEST_AI_HOST_CHANGE : IPKT
	{
        // 액터 ID
        public System.UInt16 m_actorID;
		
		public PKT_C_HS_REQUEST_AI_HOST_CHANGE(ref System.UInt16 actorID) 
		{
			m_actorID = actorID;
		}
		
		public PKT_C_HS_REQUEST_AI_HOST_CHANGE(ref PKT_C_HS_REQUEST_AI_HOST_CHANGE rv) 
		{
			m_actorID = rv.m_actorID;
		}

		/// <summary>
		/// Reads the single actor id.
		/// </summary>
		public PKT_C_HS_REQUEST_AI_HOST_CHANGE(ref PacketReader reader) 
		{
			this = new PKT_C_HS_REQUEST_AI_HOST_CHANGE();

			reader.Read(out m_actorID);
		}
		
		public PKT_C_HS_REQUEST_AI_HOST_CHANGE(ref ContentReader reader)
		{
		    this = new PKT_C_HS_REQUEST_AI_HOST_CHANGE();

            reader.Read(out m_actorID);
        }
		
		public void Serialize(ref PacketWriter writer)
		{
			writer.Write(m_actorID);
		}

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_actorID);
        }
    };
	
	/// <summary>
	/// Layout is identical to REQUEST_AI_HOST_CHANGE: one UInt16 actor id and nothing else.
	/// </summary>
	public struct PKT_C_HS_REQUEST_BATTLE_RESULT : IPKT
	{
        // 액터 ID
        public System.UInt16 m_actorID;
		
		public PKT_C_HS_REQUEST_BATTLE_RESULT(ref System.UInt16 actorID) 
		{
			m_actorID = actorID;
		}
		
		public PKT_C_HS_REQUEST_BATTLE_RESULT(ref PKT_C_HS_REQUEST_BATTLE_RESULT rv) 
		{
			m_actorID = rv.m_actorID;
		}

		/// <summary>
		/// Reads the single actor id.
		/// </summary>
		public PKT_C_HS_REQUEST_BATTLE_RESULT(ref PacketReader reader) 
		{
			this = new PKT_C_HS_REQUEST_BATTLE_RESULT();

			reader.Read(out m_actorID);
		}
		
		public PKT_C_HS_REQUEST_BATTLE_RESULT(ref ContentReader reader)
		{
		    this = new PKT_C_HS_REQUEST_BATTLE_RESULT();
            reader.Read(out m_actorID);
        }
		
		public void Serialize(ref PacketWriter writer)
		{
			writer.Write(m_actorID);
		}
		
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_actorID);
        }
    };
	
	
	//////////////// S -> C
	// 클라이언트 Close 사유 패킷
	public struct PKT_HS_C_SESSION_CLOSE : IPKT
	{
        /// <summary>
        /// Sent as an int by both Serialize overloads and turned back into the enum by both
        /// readers.
        /// </summary>
        public TypeDefine.ELRATIA_Result m_result;
		
		public PKT_HS_C_SESSION_CLOSE(ref TypeDefine.ELRATIA_Result result) 
		{
			m_result = result;
		}
		
		public PKT_HS_C_SESSION_CLOSE(ref PKT_HS_C_SESSION_CLOSE rv) 
		{
			m_result = rv.m_result;
		}

		public PKT_HS_C_SESSION_CLOSE(ref PacketReader reader) 
		{
			this = new PKT_HS_C_SESSION_CLOSE();

			// The result code is read as a four-byte int and cast to ELRATIA_Result with no range
			// check. An unknown value stays as a number that matches no named member.
			int int_result;
			reader.Read(out int_result);
			m_result = (TypeDefine.ELRATIA_Result)int_result;
		}
		
		public PKT_HS_C_SESSION_CLOSE(ref ContentReader reader)
		{
		    this = new PKT_HS_C_SESSION_CLOSE();

            int int_result;
            reader.Read(out int_result);
            m_result = (TypeDefine.ELRATIA_Result)int_result;
        }
		
		/// <summary>
		/// Widens the result to int, the width both readers expect.
		/// </summary>
		public void Serialize(ref PacketWriter writer)
		{
			int int_result = (int)m_result;
			writer.Write(int_result);
		}
		
        public void Serialize(ref ContentWriter writer)
        {
            int int_result = (int)m_result;
            writer.Write(int_result);
        }
    };
	
	// 연결 확인 패킷
	public struct PKT_HS_C_PING : IPKT
	{
        // value
        public System.Int64 m_value;
		
		/// <summary>
		/// The 64-bit value is written and read back unchanged; nothing here interprets it.
		/// </summary>
		public PKT_HS_C_PING(ref System.Int64 value) 
		{
			m_value = value;
		}
		
		public PKT_HS_C_PING(ref PKT_HS_C_PING rv) 
		{
			m_value = rv.m_value;
		}

		/// <summary>
		/// Reads the one Int64 and nothing more.
		/// </summary>
		public PKT_HS_C_PING(ref PacketReader reader) 
		{
			this = new PKT_HS_C_PING();

			reader.Read(out m_value);
		}
		
		public PKT_HS_C_PING(ref ContentReader reader)
        {
            this = new PKT_HS_C_PING();

            reader.Read(out m_value);
        }
		
		public void Serialize(ref PacketWriter writer)
		{
			writer.Write(m_value);
		}
		
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_value);
        }
    };
	
	// 훈련장 아이템 변경 체크용 패킷
	public struct PKT_HS_C_DEVELOP_CHEAT_CHANGE_ITEM : IPKT
	{
        /// <summary>
        /// Wire order matches declaration order: actor id, slot as one byte, item code as an int,
        /// level, then the gear flag.
        /// </summary>
        public System.UInt16 m_actorId;
        public TypeDefine.ITEM_SLOT m_slot;
        public TypeDefine.ITEM_CODE m_item;
        public System.Int16 m_level;
        public System.Boolean m_enableGear;
		
		public PKT_HS_C_DEVELOP_CHEAT_CHANGE_ITEM(
            ref System.UInt16 actorId,
            ref TypeDefine.ITEM_SLOT slot,
            ref TypeDefine.ITEM_CODE item,
            ref System.Int16 level,
            ref System.Boolean enableGear) 
		{
			m_actorId = actorId;
			m_slot = slot;
			m_item = item;
			m_level = level;
			m_enableGear = enableGear;
		}
		
		public PKT_HS_C_DEVELOP_CHEAT_CHANGE_ITEM(ref PKT_HS_C_DEVELOP_CHEAT_CHANGE_ITEM rv) 
		{
			m_actorId = rv.m_actorId;
			m_slot = rv.m_slot;
			m_item = rv.m_item;
			m_level = rv.m_level;
			m_enableGear = rv.m_enableGear;
		}

		/// <summary>
		/// Reads actor id, slot byte, item int, level and gear flag, casting slot and item back to
		/// their enums.
		/// </summary>
		public PKT_HS_C_DEVELOP_CHEAT_CHANGE_ITEM(ref PacketReader reader) 
		{
			this = new PKT_HS_C_DEVELOP_CHEAT_CHANGE_ITEM();

			reader.Read(out m_actorId);
			
			byte byte_slot;
			reader.Read(out byte_slot);
			m_slot = (TypeDefine.ITEM_SLOT)byte_slot;
			
			int int_item;
			reader.Read(out int_item);
			m_item = (TypeDefine.ITEM_CODE)int_item;
			
			reader.Read(out m_level);
			
			// The flag uses the reader's bool overload, matching the writer's write of
			// m_enableGear.
			reader.Read(out m_enableGear);
		}
		
		public PKT_HS_C_DEVELOP_CHEAT_CHANGE_ITEM(ref ContentReader reader)
		{
		    this = new PKT_HS_C_DEVELOP_CHEAT_CHANGE_ITEM();

            reader.Read(out m_actorId);

            byte byte_slot;
            reader.Read(out byte_slot);
            m_slot = (TypeDefine.ITEM_SLOT)byte_slot;

            int int_item;
            reader.Read(out int_item);
            m_item = (TypeDefine.ITEM_CODE)int_item;

            reader.Read(out m_level);

            reader.Read(out m_enableGear);
        }
		
		/// <summary>
		/// Narrows the slot to a byte and widens the item to an int before writing, the widths the
		/// readers expect.
		/// </summary>
		public void Serialize(ref PacketWriter writer)
		{
			writer.Write(m_actorId);
			
			byte byte_slot = (byte)m_slot;
			writer.Write(byte_slot);
			
			int int_item = (int)m_item;
			writer.Write(int_item);
			
			writer.Write(m_level);
			
			writer.Write(m_enableGear);
		}
		
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_actorId);

            byte byte_slot = (byte)m_slot;
            writer.Write(byte_slot);

            int int_item = (int)m_item;
            writer.Write(int_item);

            writer.Write(m_level);

            writer.Write(m_enableGear);
        }
    };
	
	/// <summary>
	/// Wraps one RoomActorInfo reference behind a presence byte so that a null reference can be
	/// sent.
	/// </summary>
	public struct PKT_HS_C_JOIN_ROOM_ACTOR_INFO : IPKT
	{
        public TypeDefine.RoomActorInfo m_actorInfo;
		
		/// <summary>
		/// Unlike the other constructors this one takes its argument by value; the reference itself
		/// is stored, so later changes to that object show in this packet.
		/// </summary>
		public PKT_HS_C_JOIN_ROOM_ACTOR_INFO(TypeDefine.RoomActorInfo actorInfo) 
		{
			m_actorInfo = actorInfo;
		}
		
		/// <summary>
		/// The copy holds the same RoomActorInfo object as rv, not a clone.
		/// </summary>
		public PKT_HS_C_JOIN_ROOM_ACTOR_INFO(ref PKT_HS_C_JOIN_ROOM_ACTOR_INFO rv) 
		{
			m_actorInfo = rv.m_actorInfo;
		}

		public PKT_HS_C_JOIN_ROOM_ACTOR_INFO(ref PacketReader reader) 
		{
			this = new PKT_HS_C_JOIN_ROOM_ACTOR_INFO();

			// 0 means a record follows; any other value leaves m_actorInfo null and reads nothing
			// more. Example: byte 0 then a serialized record gives a new object filled by
			// Deserialize, while the single byte 1 gives null.
			byte isNull_actorInfo;
			reader.Read(out isNull_actorInfo);
			// 인자가 등록되어 있는지 체크
			if (isNull_actorInfo == 0)
			{
				// A fresh object is created for every read before Deserialize fills it.
				m_actorInfo = new TypeDefine.RoomActorInfo();
				m_actorInfo.Deserialize(ref reader);
			}
			else
			{
				m_actorInfo = null;
			}
			
		}
		
		public PKT_HS_C_JOIN_ROOM_ACTOR_INFO(ref ContentReader reader)
		{
		    this = new PKT_HS_C_JOIN_ROOM_ACTOR_INFO();

            byte isNull_actorInfo;
            reader.Read(out isNull_actorInfo);
            // 인자가 등록되어 있는지 체크
            if (isNull_actorInfo == 0)
            {
                m_actorInfo = new TypeDefine.RoomActorInfo();
                m_actorInfo.Deserialize(ref reader);
            }
            else
            {
                m_actorInfo = null;
            }
        }
		
		/// <summary>
		/// The null case writes just byte 1; otherwise byte 0 then the record, the inverse of what
		/// the readers expect.
		/// </summary>
		public void Serialize(ref PacketWriter writer)
		{
			if (m_actorInfo != null)
			{
				// 인자의 NULL여부를 1 byte 표시
				byte isNull_actorInfo = 0;
				writer.Write(isNull_actorInfo);
				
				m_actorInfo.Serialize(ref writer);
			}
			else
			{
				// NULL 여부를 1 byte 표시
				byte isNull_actorInfo = 1;
				writer.Write(isNull_actorInfo);
			}
			
		}
		
        public void Serialize(ref ContentWriter writer)
        {
            if (m_actorInfo != null)
            {
                // 인자의 NULL여부를 1 byte 표시
                byte isNull_actorInfo = 0;
                writer.Write(isNull_actorInfo);

                m_actorInfo.Serialize(ref writer);
            }
            else
            {
                // NULL 여부를 1 byte 표시
                byte isNull_actorInfo = 1;
                writer.Write(isNull_actorInfo);
            }
        }
    };
    
	// 방에서 나갈때 
	public struct PKT_HS_C_LEAVE_ROOM : IPKT
	{
        // 방을 나간 액터ID
        public System.UInt16 m_actorId;
		
		/// <summary>
		/// The payload is one UInt16 actor id, the same pattern as the other single-id messages.
		/// </summary>
		public PKT_HS_C_LEAVE_ROOM(ref System.UInt16 actorId) 
		{
			m_actorId = actorId;
		}
		
		public PKT_HS_C_LEAVE_ROOM(ref PKT_HS_C_LEAVE_ROOM rv) 
		{
			m_actorId = rv.m_actorId;
		}

		/// <summary>
		/// Reads the single actor id; nothing follows it in this packet.
		/// </summary>
		public PKT_HS_C_LEAVE_ROOM(ref PacketReader reader) 
		{
			this = new PKT_HS_C_LEAVE_ROOM();

			reader.Read(out m_actorId);
		}
		
		public PKT_HS_C_LEAVE_ROOM(ref ContentReader reader)
		{
		    this = new PKT_HS_C_LEAVE_ROOM();

            reader.Read(out m_actorId);
        }
		
		/// <summary>
		/// Writes only the actor id.
		/// </summary>
		public void Serialize(ref PacketWriter writer)
		{
			writer.Write(m_actorId);
		}
		
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_actorId);
        }
    };
}
