/*
 * Defines message structs, each holding one event's fields and converting them to and from a byte
 * stream through the TalnoLia reader and writer types. Every struct follows the same pattern: a
 * clone constructor, a constructor that takes each field, one deserializing constructor per reader
 * type and one Serialize overload per writer type. Each Serialize method and its deserializer must
 * visit the same fields, in the same order and with the same types, because the deserializers read
 * back exactly the sequence the Serialize methods write. Enums are sent as a byte or an int.
 * Nested ObjectInfo and Vector3D values call their own Serialize and Deserialize, and the two
 * lists in the spawn message are each preceded by a null flag and a count.
 */
namespace RenleVex
{
    /// <summary>
    /// Spawn message. The field order is: type (byte), object id, item code (int), level, owner,
    /// position, rotation, the optional sub-position and sub-rotation lists, team (byte) and spawn
    /// item (int).
    /// </summary>
    public struct PKT_HS_C_SPAWN_OBJECT : TalnoLia.IPKT
    {
        /// <summary>
        /// Sent as a single byte, as is m_team, so only enum values from 0 to 255 survive a write
        /// and read unchanged.
        /// </summary>
        public TypeDefine.OBJECT_TYPE m_type;
        public ushort m_objectId;
        /// <summary>
        /// Sent as a 32-bit int, the same encoding used for m_spawnItem.
        /// </summary>
        public TypeDefine.ITEM_CODE m_itemCode;
        public byte m_level;
        public TypeDefine.ObjectInfo m_owner;
        public TypeDefine.Vector3D m_pos;
        public TypeDefine.Vector3D m_rot;
        /// <summary>
        /// May be null. Null is sent as a flag byte of 1, while an empty list is sent as flag 0
        /// followed by count 0, so the two stay distinct after a round trip. The clone constructor
        /// copies this list reference, so a clone and its source share the same list object.
        /// </summary>
        public System.Collections.Generic.List<TypeDefine.Vector3D> m_subPos;
        /// <summary>
        /// Independent of m_subPos. Each list carries its own flag and count, and nothing here
        /// requires the two lists to have the same length.
        /// </summary>
        public System.Collections.Generic.List<TypeDefine.Vector3D> m_subRot;
        public TypeDefine.TEAM m_team;
        public TypeDefine.ITEM_CODE m_spawnItem;
        /// <summary> 
        /// Clone Construct 
        /// </summary> 
        public PKT_HS_C_SPAWN_OBJECT(ref PKT_HS_C_SPAWN_OBJECT rv) { m_type = rv.m_type; m_objectId = rv.m_objectId; m_itemCode = rv.m_itemCode; m_level = rv.m_level; m_owner = rv.m_owner; m_pos = rv.m_pos; m_rot = rv.m_rot; m_subPos = rv.m_subPos; m_subRot = rv.m_subRot; m_team = rv.m_team; m_spawnItem = rv.m_spawnItem; }
        /// <summary> 
        /// Member Values Construct 
        /// </summary> 
        public PKT_HS_C_SPAWN_OBJECT(ref TypeDefine.OBJECT_TYPE type, ref ushort objectId, ref TypeDefine.ITEM_CODE itemCode, ref byte level, ref TypeDefine.ObjectInfo owner, ref TypeDefine.Vector3D pos, ref TypeDefine.Vector3D rot, System.Collections.Generic.List<TypeDefine.Vector3D> subPos, System.Collections.Generic.List<TypeDefine.Vector3D> subRot, ref TypeDefine.TEAM team, ref TypeDefine.ITEM_CODE spawnItem) { m_type = type; m_objectId = objectId; m_itemCode = itemCode; m_level = level; m_owner = owner; m_pos = pos; m_rot = rot; m_subPos = subPos; m_subRot = subRot; m_team = team; m_spawnItem = spawnItem; }

        /// <summary> 
        /// Deserialize Construct 
        /// </summary> 
        public PKT_HS_C_SPAWN_OBJECT(ref TalnoLia.PacketReader reader)
        {
            // Resets every field to its default first, so the struct is definitely assigned before
            // its fields are passed as out arguments or have Deserialize called on them.
            this = new PKT_HS_C_SPAWN_OBJECT();

   
			{byte __pod_m_type = 0; reader.Read(out __pod_m_type); m_type = (TypeDefine.OBJECT_TYPE)__pod_m_type;}  
			{reader.Read(out m_objectId);}
			{int __pod_m_itemCode = 0; reader.Read(out __pod_m_itemCode); m_itemCode = (TypeDefine.ITEM_CODE)__pod_m_itemCode;}
			{reader.Read(out m_level);}
			// Nested values read themselves through the same reader. They sit after m_level and
			// before the list flags, which matches where Serialize writes them.
			m_owner.Deserialize(ref reader);
			m_pos.Deserialize(ref reader);
			m_rot.Deserialize(ref reader);
			{byte __isnullReference_m_subPos = 0; reader.Read(out __isnullReference_m_subPos); 
				// A flag of 0 means a list follows, and any other value produces null, although
				// Serialize only ever writes 1 for that case. Example: flag 0, count 2, then two
				// Vector3D payloads rebuild a two-element list.
				if (__isnullReference_m_subPos == 0)
				{
					m_subPos = new System.Collections.Generic.List<TypeDefine.Vector3D>();
					// A count of zero or less skips the loop and leaves an empty, non-null list.
					int nCount = 0; reader.Read(out nCount);
					for (int i = 0; i < nCount; ++i)
					{					
						// Creates a fresh value for each element, fills it through Deserialize,
						// then appends it, so the list order matches the write order.
						TypeDefine.Vector3D elem_subPos; elem_subPos = new TypeDefine.Vector3D();  
						elem_subPos.Deserialize(ref reader);
						m_subPos.Add(elem_subPos);
					}
				}
				else
				{
					m_subPos = null;
				}
			}
			{byte __isnullReference_m_subRot = 0; reader.Read(out __isnullReference_m_subRot); 
				// Uses the same flag, count and elements layout as m_subPos and is read
				// immediately after it.
				if (__isnullReference_m_subRot == 0)
				{
					m_subRot = new System.Collections.Generic.List<TypeDefine.Vector3D>();
					int nCount = 0; reader.Read(out nCount);
					for (int i = 0; i < nCount; ++i)
					{					
						TypeDefine.Vector3D elem_subRot; elem_subRot = new TypeDefine.Vector3D();  
						elem_subRot.Deserialize(ref reader);
						m_subRot.Add(elem_subRot);
					}
				}
				else
				{
					m_subRot = null;
				}
			}
			{byte __pod_m_team = 0; reader.Read(out __pod_m_team); m_team = (TypeDefine.TEAM)__pod_m_team;}
			{int __pod_m_spawnItem = 0; reader.Read(out __pod_m_spawnItem); m_spawnItem = (TypeDefine.ITEM_CODE)__pod_m_spawnItem;}

        }
        
        /// <summary> 
        /// Deserialize Construct 
        /// </summary> 
        public PKT_HS_C_SPAWN_OBJECT(ref TalnoLia.ContentReader reader)
        {
            // Follows the PacketReader constructor field for field. Any change to the layout must
            // be made in both deserializing constructors and both Serialize overloads.
            this = new PKT_HS_C_SPAWN_OBJECT();

   
			{byte __pod_m_type = 0; reader.Read(out __pod_m_type); m_type = (TypeDefine.OBJECT_TYPE)__pod_m_type;}  
			{reader.Read(out m_objectId);}
			{int __pod_m_itemCode = 0; reader.Read(out __pod_m_itemCode); m_itemCode = (TypeDefine.ITEM_CODE)__pod_m_itemCode;}
			{reader.Read(out m_level);}
			m_owner.Deserialize(ref reader);
			m_pos.Deserialize(ref reader);
			m_rot.Deserialize(ref reader);
			{byte __isnullReference_m_subPos = 0; reader.Read(out __isnullReference_m_subPos); 
				// Same null-flag rule as the PacketReader path: 0 builds a list and any other
				// value gives null.
				if (__isnullReference_m_subPos == 0)
				{
					m_subPos = new System.Collections.Generic.List<TypeDefine.Vector3D>();
					int nCount = 0; reader.Read(out nCount);
					for (int i = 0; i < nCount; ++i)
					{					
						TypeDefine.Vector3D elem_subPos; elem_subPos = new TypeDefine.Vector3D();  
						elem_subPos.Deserialize(ref reader);
						m_subPos.Add(elem_subPos);
					}
				}
				else
				{
					m_subPos = null;
				}
			}
			{byte __isnullReference_m_subRot = 0; reader.Read(out __isnullReference_m_subRot); 
				if (__isnullReference_m_subRot == 0)
				{
					m_subRot = new System.Collections.Generic.List<TypeDefine.Vector3D>();
					int nCount = 0; reader.Read(out nCount);
					for (int i = 0; i < nCount; ++i)
					{					
						TypeDefine.Vector3D elem_subRot; elem_subRot = new TypeDefine.Vector3D();  
						elem_subRot.Deserialize(ref reader);
						m_subRot.Add(elem_subRot);
					}
				}
				else
				{
					m_subRot = null;
				}
			}
			{byte __pod_m_team = 0; reader.Read(out __pod_m_team); m_team = (TypeDefine.TEAM)__pod_m_team;}
			{int __pod_m_spawnItem = 0; reader.Read(out __pod_m_spawnItem); m_spawnItem = (TypeDefine.ITEM_CODE)__pod_m_spawnItem;}

        }

        /// <summary> 
        /// Serialize 
        /// </summary> 
        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
			// Writes fields in exactly the order the deserializing constructors read them. The
			// enum is narrowed to a byte here and cast back to the enum on read.
			byte __pod_m_type = (byte)m_type; writer.Write(__pod_m_type);  
			writer.Write(m_objectId);  
			// Widened to int, which matches the int the deserializers read before casting to
			// ITEM_CODE.
			int __pod_m_itemCode = (int)m_itemCode; writer.Write(__pod_m_itemCode);  
			writer.Write(m_level);  
			// Owner, position and rotation each serialize themselves in this fixed order, between
			// m_level and the list flags.
			m_owner.Serialize(ref writer); 
			m_pos.Serialize(ref writer); 
			m_rot.Serialize(ref writer); 
			// A null list writes only the flag byte 1. A non-null list writes flag 0, its Count as
			// an int, then each element in index order. Example: two sub-positions produce byte 0,
			// int 2, element 0, element 1.
			if (m_subPos != null)
			{
				byte __isnullReference_m_subPos = 0; 
				writer.Write(__isnullReference_m_subPos);
			{ int nCnt_subPos = m_subPos.Count; writer.Write(nCnt_subPos); 
					for (int idx_subPos = 0; idx_subPos < nCnt_subPos; ++idx_subPos)
					{
						m_subPos[idx_subPos].Serialize(ref writer);
					}
				}

			}
			else
			{
				byte __isnullReferenceTrue_m_subPos = 1; 
				writer.Write(__isnullReferenceTrue_m_subPos);
			}		
			// Encoded exactly like m_subPos and written right after it.
			if (m_subRot != null)
			{
				byte __isnullReference_m_subRot = 0; 
				writer.Write(__isnullReference_m_subRot);
			{ int nCnt_subRot = m_subRot.Count; writer.Write(nCnt_subRot); 
					for (int idx_subRot = 0; idx_subRot < nCnt_subRot; ++idx_subRot)
					{
						m_subRot[idx_subRot].Serialize(ref writer);
					}
				}

			}
			else
			{
				byte __isnullReferenceTrue_m_subRot = 1; 
				writer.Write(__isnullReferenceTrue_m_subRot);
			}		
			// Team (one byte) and spawn item (an int) close the message after both lists, as the
			// deserializers expect.
			byte __pod_m_team = (byte)m_team; writer.Write(__pod_m_team);  
			int __pod_m_spawnItem = (int)m_spawnItem; writer.Write(__pod_m_spawnItem);  
        }
        /// <summary> 
        /// Serialize 
        /// </summary> 
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
			// Mirrors the PacketWriter overload line for line, so either writer receives the same
			// field sequence.
			byte __pod_m_type = (byte)m_type; writer.Write(__pod_m_type);  
			writer.Write(m_objectId);  
			int __pod_m_itemCode = (int)m_itemCode; writer.Write(__pod_m_itemCode);  
			writer.Write(m_level);  
			m_owner.Serialize(ref writer); 
			m_pos.Serialize(ref writer); 
			m_rot.Serialize(ref writer); 
			// Same null flag, count and element layout as the PacketWriter overload.
			if (m_subPos != null)
			{
				byte __isnullReference_m_subPos = 0; 
				writer.Write(__isnullReference_m_subPos);
			{ int nCnt_subPos = m_subPos.Count; writer.Write(nCnt_subPos); 
					for (int idx_subPos = 0; idx_subPos < nCnt_subPos; ++idx_subPos)
					{
						m_subPos[idx_subPos].Serialize(ref writer);
					}
				}

			}
			else
			{
				byte __isnullReferenceTrue_m_subPos = 1; 
				writer.Write(__isnullReferenceTrue_m_subPos);
			}		
			if (m_subRot != null)
			{
				byte __isnullReference_m_subRot = 0; 
				writer.Write(__isnullReference_m_subRot);
			{ int nCnt_subRot = m_subRot.Count; writer.Write(nCnt_subRot); 
					for (int idx_subRot = 0; idx_subRot < nCnt_subRot; ++idx_subRot)
					{
						m_subRot[idx_subRot].Serialize(ref writer);
					}
				}

			}
			else
			{
				byte __isnullReferenceTrue_m_subRot = 1; 
				writer.Write(__isnullReferenceTrue_m_subRot);
			}		
			byte __pod_m_team = (byte)m_team; writer.Write(__pod_m_team);  
			int __pod_m_spawnItem = (int)m_spawnItem; writer.Write(__pod_m_spawnItem);  
        }

     

        

    };
    /// <summary>
    /// Despawn message: the object id followed by the owner ObjectInfo, with no enums or lists.
    /// </summary>
    public struct PKT_HS_C_DESPAWN_OBJECT : TalnoLia.IPKT
    {
        public ushort m_objectId;
        public TypeDefine.ObjectInfo m_owner;
        /// <summary> 
        /// Clone Construct 
        /// </summary> 
        public PKT_HS_C_DESPAWN_OBJECT(ref PKT_HS_C_DESPAWN_OBJECT rv) { m_objectId = rv.m_objectId; m_owner = rv.m_owner; }
        /// <summary> 
        /// Member Values Construct 
        /// </summary> 
        public PKT_HS_C_DESPAWN_OBJECT(ref ushort objectId, ref TypeDefine.ObjectInfo owner) { m_objectId = objectId; m_owner = owner; }

        /// <summary> 
        /// Deserialize Construct 
        /// </summary> 
        public PKT_HS_C_DESPAWN_OBJECT(ref TalnoLia.PacketReader reader)
        {
            // Zeroes all fields so that m_owner can have Deserialize called on it inside the
            // constructor.
            this = new PKT_HS_C_DESPAWN_OBJECT();

   
			{reader.Read(out m_objectId);}
			// Owner is read after the id, the same order both Serialize overloads write.
			m_owner.Deserialize(ref reader);

        }
        
        /// <summary> 
        /// Deserialize Construct 
        /// </summary> 
        public PKT_HS_C_DESPAWN_OBJECT(ref TalnoLia.ContentReader reader)
        {
            // Same two steps as the PacketReader constructor, in the same order.
            this = new PKT_HS_C_DESPAWN_OBJECT();

   
			{reader.Read(out m_objectId);}
			m_owner.Deserialize(ref reader);

        }

        /// <summary> 
        /// Serialize 
        /// </summary> 
        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
			// Id first, then owner. Reversing these here without also changing the deserializers
			// would make them misread the message.
			writer.Write(m_objectId);  
			m_owner.Serialize(ref writer); 
        }
        /// <summary> 
        /// Serialize 
        /// </summary> 
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
			// Mirrors the PacketWriter overload.
			writer.Write(m_objectId);  
			m_owner.Serialize(ref writer); 
        }

     

        

    };
    /// <summary>
    /// Medal score message: actor id, score type as a byte, a 16-bit score and two unsigned 32-bit
    /// totals.
    /// </summary>
    public struct PKT_HS_C_MEDAL_SCORE : TalnoLia.IPKT
    {
        public ushort m_actorId;
        /// <summary>
        /// Narrowed to a byte on write and cast back on read, so only values from 0 to 255
        /// round-trip.
        /// </summary>
        public TypeDefine.PLAY_SCORE_TYPE m_scoreType;
        /// <summary>
        /// A ushort ranging from 0 to 65535, while the two totals are uint and range up to
        /// 4294967295.
        /// </summary>
        public ushort m_score;
        public uint m_totalScore;
        public uint m_totalPlayScore;
        /// <summary> 
        /// Clone Construct 
        /// </summary> 
        public PKT_HS_C_MEDAL_SCORE(ref PKT_HS_C_MEDAL_SCORE rv) { m_actorId = rv.m_actorId; m_scoreType = rv.m_scoreType; m_score = rv.m_score; m_totalScore = rv.m_totalScore; m_totalPlayScore = rv.m_totalPlayScore; }
        /// <summary> 
        /// Member Values Construct 
        /// </summary> 
        public PKT_HS_C_MEDAL_SCORE(ref ushort actorId, ref TypeDefine.PLAY_SCORE_TYPE scoreType, ref ushort score, ref uint totalScore, ref uint totalPlayScore) { m_actorId = actorId; m_scoreType = scoreType; m_score = score; m_totalScore = totalScore; m_totalPlayScore = totalPlayScore; }

        /// <summary> 
        /// Deserialize Construct 
        /// </summary> 
        public PKT_HS_C_MEDAL_SCORE(ref TalnoLia.PacketReader reader)
        {
            // Default-initializes the struct so its fields can be passed as out arguments.
            this = new PKT_HS_C_MEDAL_SCORE();

   
			{reader.Read(out m_actorId);}
			{byte __pod_m_scoreType = 0; reader.Read(out __pod_m_scoreType); m_scoreType = (TypeDefine.PLAY_SCORE_TYPE)__pod_m_scoreType;}
			{reader.Read(out m_score);}
			{reader.Read(out m_totalScore);}
			{reader.Read(out m_totalPlayScore);}

        }
        
        /// <summary> 
        /// Deserialize Construct 
        /// </summary> 
        public PKT_HS_C_MEDAL_SCORE(ref TalnoLia.ContentReader reader)
        {
            // Reads the same five values in the same order as the PacketReader constructor.
            this = new PKT_HS_C_MEDAL_SCORE();

   
			{reader.Read(out m_actorId);}
			{byte __pod_m_scoreType = 0; reader.Read(out __pod_m_scoreType); m_scoreType = (TypeDefine.PLAY_SCORE_TYPE)__pod_m_scoreType;}
			{reader.Read(out m_score);}
			{reader.Read(out m_totalScore);}
			{reader.Read(out m_totalPlayScore);}

        }

        /// <summary> 
        /// Serialize 
        /// </summary> 
        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
			// Order is actor id, score type, score, total score, total play score, matching the
			// read order.
			writer.Write(m_actorId);  
			// The byte-sized score type sits between two ushort values, so its width must match
			// the byte read in the deserializers.
			byte __pod_m_scoreType = (byte)m_scoreType; writer.Write(__pod_m_scoreType);  
			writer.Write(m_score);  
			writer.Write(m_totalScore);  
			writer.Write(m_totalPlayScore);  
        }
        /// <summary> 
        /// Serialize 
        /// </summary> 
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
			// Mirrors the PacketWriter overload field for field.
			writer.Write(m_actorId);  
			byte __pod_m_scoreType = (byte)m_scoreType; writer.Write(__pod_m_scoreType);  
			writer.Write(m_score);  
			writer.Write(m_totalScore);  
			writer.Write(m_totalPlayScore);  
        }

     

        

    };
    /// <summary>
    /// Medal rank message: the actor id followed by three MEDAL_RANK values, each sent as one byte.
    /// </summary>
    public struct PKT_HS_C_MEDAL_RANK : TalnoLia.IPKT
    {
        public ushort m_actorId;
        /// <summary>
        /// Each of the three medal fields is narrowed to a byte on write and cast back on read, so
        /// only values from 0 to 255 survive.
        /// </summary>
        public TypeDefine.MEDAL_RANK m_killMedal;
        public TypeDefine.MEDAL_RANK m_damageMedal;
        public TypeDefine.MEDAL_RANK m_supportMedal;
        /// <summary> 
        /// Clone Construct 
        /// </summary> 
        public PKT_HS_C_MEDAL_RANK(ref PKT_HS_C_MEDAL_RANK rv) { m_actorId = rv.m_actorId; m_killMedal = rv.m_killMedal; m_damageMedal = rv.m_damageMedal; m_supportMedal = rv.m_supportMedal; }
        /// <summary> 
        /// Member Values Construct 
        /// </summary> 
        public PKT_HS_C_MEDAL_RANK(ref ushort actorId, ref TypeDefine.MEDAL_RANK killMedal, ref TypeDefine.MEDAL_RANK damageMedal, ref TypeDefine.MEDAL_RANK supportMedal) { m_actorId = actorId; m_killMedal = killMedal; m_damageMedal = damageMedal; m_supportMedal = supportMedal; }

        /// <summary> 
        /// Deserialize Construct 
        /// </summary> 
        public PKT_HS_C_MEDAL_RANK(ref TalnoLia.PacketReader reader)
        {
            // Default-initializes the struct before reading into its fields.
            this = new PKT_HS_C_MEDAL_RANK();

   
			{reader.Read(out m_actorId);}
			{byte __pod_m_killMedal = 0; reader.Read(out __pod_m_killMedal); m_killMedal = (TypeDefine.MEDAL_RANK)__pod_m_killMedal;}
			{byte __pod_m_damageMedal = 0; reader.Read(out __pod_m_damageMedal); m_damageMedal = (TypeDefine.MEDAL_RANK)__pod_m_damageMedal;}
			{byte __pod_m_supportMedal = 0; reader.Read(out __pod_m_supportMedal); m_supportMedal = (TypeDefine.MEDAL_RANK)__pod_m_supportMedal;}

        }
        
        /// <summary> 
        /// Deserialize Construct 
        /// </summary> 
        public PKT_HS_C_MEDAL_RANK(ref TalnoLia.ContentReader reader)
        {
            // Same read order as the PacketReader constructor.
            this = new PKT_HS_C_MEDAL_RANK();

   
			{reader.Read(out m_actorId);}
			{byte __pod_m_killMedal = 0; reader.Read(out __pod_m_killMedal); m_killMedal = (TypeDefine.MEDAL_RANK)__pod_m_killMedal;}
			{byte __pod_m_damageMedal = 0; reader.Read(out __pod_m_damageMedal); m_damageMedal = (TypeDefine.MEDAL_RANK)__pod_m_damageMedal;}
			{byte __pod_m_supportMedal = 0; reader.Read(out __pod_m_supportMedal); m_supportMedal = (TypeDefine.MEDAL_RANK)__pod_m_supportMedal;}

        }

        /// <summary> 
        /// Serialize 
        /// </summary> 
        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
			// Kill, damage, then support is the fixed order on both sides. Because all three have
			// the same width, swapping two writes would swap the medals on read without any error.
			writer.Write(m_actorId);  
			byte __pod_m_killMedal = (byte)m_killMedal; writer.Write(__pod_m_killMedal);  
			byte __pod_m_damageMedal = (byte)m_damageMedal; writer.Write(__pod_m_damageMedal);  
			byte __pod_m_supportMedal = (byte)m_supportMedal; writer.Write(__pod_m_supportMedal);  
        }
        /// <summary> 
        /// Serialize 
        /// </summary> 
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
			// Mirrors the PacketWriter overload.
			writer.Write(m_actorId);  
			byte __pod_m_killMedal = (byte)m_killMedal; writer.Write(__pod_m_killMedal);  
			byte __pod_m_damageMedal = (byte)m_damageMedal; writer.Write(__pod_m_damageMedal);  
			byte __pod_m_supportMedal = (byte)m_supportMedal; writer.Write(__pod_m_supportMedal);  
        }

     

        

    };
    /// <summary>
    /// Heal message: the healing object's id, the target ObjectInfo, then the heal amount and
    /// current HP as signed 16-bit values.
    /// </summary>
    public struct PKT_HS_C_HEAL : TalnoLia.IPKT
    {
        public ushort m_objectId;
        public TypeDefine.ObjectInfo m_target;
        /// <summary>
        /// Both values are short, so they range from -32768 to 32767.
        /// </summary>
        public short m_heal;
        public short m_currentHp;
        /// <summary> 
        /// Clone Construct 
        /// </summary> 
        public PKT_HS_C_HEAL(ref PKT_HS_C_HEAL rv) { m_objectId = rv.m_objectId; m_target = rv.m_target; m_heal = rv.m_heal; m_currentHp = rv.m_currentHp; }
        /// <summary> 
        /// Member Values Construct 
        /// </summary> 
        public PKT_HS_C_HEAL(ref ushort objectId, ref TypeDefine.ObjectInfo target, ref short heal, ref short currentHp) { m_objectId = objectId; m_target = target; m_heal = heal; m_currentHp = currentHp; }

        /// <summary> 
        /// Deserialize Construct 
        /// </summary> 
        public PKT_HS_C_HEAL(ref TalnoLia.PacketReader reader)
        {
            // Default-initializes the struct so m_target can deserialize itself.
            this = new PKT_HS_C_HEAL();

   
			{reader.Read(out m_objectId);}
			// The target sits between the id and the two HP values, matching Serialize.
			m_target.Deserialize(ref reader);
			{reader.Read(out m_heal);}
			{reader.Read(out m_currentHp);}

        }
        
        /// <summary> 
        /// Deserialize Construct 
        /// </summary> 
        public PKT_HS_C_HEAL(ref TalnoLia.ContentReader reader)
        {
            // Same read order as the PacketReader constructor.
            this = new PKT_HS_C_HEAL();

   
			{reader.Read(out m_objectId);}
			m_target.Deserialize(ref reader);
			{reader.Read(out m_heal);}
			{reader.Read(out m_currentHp);}

        }

        /// <summary> 
        /// Serialize 
        /// </summary> 
        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
			// Writes the id, target, heal and current HP in the order the deserializers read them.
			writer.Write(m_objectId);  
			m_target.Serialize(ref writer); 
			writer.Write(m_heal);  
			writer.Write(m_currentHp);  
        }
        /// <summary> 
        /// Serialize 
        /// </summary> 
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
			// Mirrors the PacketWriter overload.
			writer.Write(m_objectId);  
			m_target.Serialize(ref writer); 
			writer.Write(m_heal);  
			writer.Write(m_currentHp);  
        }

     

        

    };
    /// <summary>
    /// Pick map object message: a result code sent as an int, then the owner, then the object id.
    /// </summary>
    public struct PKT_HS_C_PICK_MAPOBJECT : TalnoLia.IPKT
    {
        /// <summary>
        /// Comes first in the message and is sent as a 32-bit int.
        /// </summary>
        public TypeDefine.ELRATIA_Result m_result;
        public TypeDefine.ObjectInfo m_owner;
        public ushort m_objectId;
        /// <summary> 
        /// Clone Construct 
        /// </summary> 
        public PKT_HS_C_PICK_MAPOBJECT(ref PKT_HS_C_PICK_MAPOBJECT rv) { m_result = rv.m_result; m_owner = rv.m_owner; m_objectId = rv.m_objectId; }
        /// <summary> 
        /// Member Values Construct 
        /// </summary> 
        public PKT_HS_C_PICK_MAPOBJECT(ref TypeDefine.ELRATIA_Result result, ref TypeDefine.ObjectInfo owner, ref ushort objectId) { m_result = result; m_owner = owner; m_objectId = objectId; }

        /// <summary> 
        /// Deserialize Construct 
        /// </summary> 
        public PKT_HS_C_PICK_MAPOBJECT(ref TalnoLia.PacketReader reader)
        {
            // Default-initializes the struct before the reads and the nested Deserialize call.
            this = new PKT_HS_C_PICK_MAPOBJECT();

   
			{int __pod_m_result = 0; reader.Read(out __pod_m_result); m_result = (TypeDefine.ELRATIA_Result)__pod_m_result;}
			// The owner is read between the int result and the ushort object id.
			m_owner.Deserialize(ref reader);
			{reader.Read(out m_objectId);}

        }
        
        /// <summary> 
        /// Deserialize Construct 
        /// </summary> 
        public PKT_HS_C_PICK_MAPOBJECT(ref TalnoLia.ContentReader reader)
        {
            // Same read order as the PacketReader constructor.
            this = new PKT_HS_C_PICK_MAPOBJECT();

   
			{int __pod_m_result = 0; reader.Read(out __pod_m_result); m_result = (TypeDefine.ELRATIA_Result)__pod_m_result;}
			m_owner.Deserialize(ref reader);
			{reader.Read(out m_objectId);}

        }

        /// <summary> 
        /// Serialize 
        /// </summary> 
        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
			// Widens the result to an int, which the deserializers read back and cast to
			// ELRATIA_Result.
			int __pod_m_result = (int)m_result; writer.Write(__pod_m_result);  
			m_owner.Serialize(ref writer); 
			writer.Write(m_objectId);  
        }
        /// <summary> 
        /// Serialize 
        /// </summary> 
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
			// Mirrors the PacketWriter overload.
			int __pod_m_result = (int)m_result; writer.Write(__pod_m_result);  
			m_owner.Serialize(ref writer); 
			writer.Write(m_objectId);  
        }

     

        

    };
    /// <summary>
    /// Gear sync message: the owner first, then three unsigned 16-bit values.
    /// </summary>
    public struct PKT_HS_C_SYNC_GEAR : TalnoLia.IPKT
    {
        public TypeDefine.ObjectInfo m_owner;
        /// <summary>
        /// All three of these fields are ushort, so their relative order is the only thing that
        /// tells them apart in the stream.
        /// </summary>
        public ushort m_actionId;
        public ushort m_syncIndex;
        public ushort m_syncType;
        /// <summary> 
        /// Clone Construct 
        /// </summary> 
        public PKT_HS_C_SYNC_GEAR(ref PKT_HS_C_SYNC_GEAR rv) { m_owner = rv.m_owner; m_actionId = rv.m_actionId; m_syncIndex = rv.m_syncIndex; m_syncType = rv.m_syncType; }
        /// <summary> 
        /// Member Values Construct 
        /// </summary> 
        public PKT_HS_C_SYNC_GEAR(ref TypeDefine.ObjectInfo owner, ref ushort actionId, ref ushort syncIndex, ref ushort syncType) { m_owner = owner; m_actionId = actionId; m_syncIndex = syncIndex; m_syncType = syncType; }

        /// <summary> 
        /// Deserialize Construct 
        /// </summary> 
        public PKT_HS_C_SYNC_GEAR(ref TalnoLia.PacketReader reader)
        {
            // Default-initializes the struct so m_owner can deserialize itself.
            this = new PKT_HS_C_SYNC_GEAR();

			// Unlike most messages here, the ObjectInfo comes first, before any plain value.
			m_owner.Deserialize(ref reader);
			{reader.Read(out m_actionId);}
			{reader.Read(out m_syncIndex);}
			{reader.Read(out m_syncType);}

        }
        
        /// <summary> 
        /// Deserialize Construct 
        /// </summary> 
        public PKT_HS_C_SYNC_GEAR(ref TalnoLia.ContentReader reader)
        {
            // Same read order as the PacketReader constructor.
            this = new PKT_HS_C_SYNC_GEAR();

			m_owner.Deserialize(ref reader);
			{reader.Read(out m_actionId);}
			{reader.Read(out m_syncIndex);}
			{reader.Read(out m_syncType);}

        }

        /// <summary> 
        /// Serialize 
        /// </summary> 
        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
			// Owner, then action id, sync index and sync type, matching the read order.
			m_owner.Serialize(ref writer); 
			writer.Write(m_actionId);  
			writer.Write(m_syncIndex);  
			writer.Write(m_syncType);  
        }
        /// <summary> 
        /// Serialize 
        /// </summary> 
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
			// Mirrors the PacketWriter overload.
			m_owner.Serialize(ref writer); 
			writer.Write(m_actionId);  
			writer.Write(m_syncIndex);  
			writer.Write(m_syncType);  
        }

     

        

    };
    /// <summary>
    /// Resurrect message: caster and target ObjectInfo values, position and rotation vectors, four
    /// signed 16-bit HP values and an unsigned 16-bit m_godModTime.
    /// </summary>
    public struct PKT_HS_C_RESURRECT_ACTOR : TalnoLia.IPKT
    {
        public TypeDefine.ObjectInfo m_caster;
        public TypeDefine.ObjectInfo m_target;
        public TypeDefine.Vector3D m_pos;
        public TypeDefine.Vector3D m_rot;
        /// <summary>
        /// The four HP fields are short (from -32768 to 32767) and are written one after another in
        /// the order maxHp, extendHp, currentHp, extraHp, so that order is all that distinguishes
        /// them.
        /// </summary>
        public short m_maxHp;
        public short m_extendHp;
        public short m_currentHp;
        public short m_extraHp;
        /// <summary>
        /// A ushort ranging from 0 to 65535, written and read last.
        /// </summary>
        public ushort m_godModTime;
        /// <summary> 
        /// Clone Construct 
        /// </summary> 
        public PKT_HS_C_RESURRECT_ACTOR(ref PKT_HS_C_RESURRECT_ACTOR rv) { m_caster = rv.m_caster; m_target = rv.m_target; m_pos = rv.m_pos; m_rot = rv.m_rot; m_maxHp = rv.m_maxHp; m_extendHp = rv.m_extendHp; m_currentHp = rv.m_currentHp; m_extraHp = rv.m_extraHp; m_godModTime = rv.m_godModTime; }
        /// <summary> 
        /// Member Values Construct 
        /// </summary> 
        public PKT_HS_C_RESURRECT_ACTOR(ref TypeDefine.ObjectInfo caster, ref TypeDefine.ObjectInfo target, ref TypeDefine.Vector3D pos, ref TypeDefine.Vector3D rot, ref short maxHp, ref short extendHp, ref short currentHp, ref short extraHp, ref ushort godModTime) { m_caster = caster; m_target = target; m_pos = pos; m_rot = rot; m_maxHp = maxHp; m_extendHp = extendHp; m_currentHp = currentHp; m_extraHp = extraHp; m_godModTime = godModTime; }

        /// <summary> 
        /// Deserialize Construct 
        /// </summary> 
        public PKT_HS_C_RESURRECT_ACTOR(ref TalnoLia.PacketReader reader)
        {
            // Default-initializes the struct so the nested fields can call Deserialize.
            this = new PKT_HS_C_RESURRECT_ACTOR();

			// Caster is read before target. Both have the same type, so reordering only one side
			// would silently swap them.
			m_caster.Deserialize(ref reader);
			m_target.Deserialize(ref reader);
			m_pos.Deserialize(ref reader);
			m_rot.Deserialize(ref reader);
			{reader.Read(out m_maxHp);}
			{reader.Read(out m_extendHp);}
			{reader.Read(out m_currentHp);}
			{reader.Read(out m_extraHp);}
			{reader.Read(out m_godModTime);}

        }
        
        /// <summary> 
        /// Deserialize Construct 
        /// </summary> 
        public PKT_HS_C_RESURRECT_ACTOR(ref TalnoLia.ContentReader reader)
        {
            // Same read order as the PacketReader constructor.
            this = new PKT_HS_C_RESURRECT_ACTOR();

			m_caster.Deserialize(ref reader);
			m_target.Deserialize(ref reader);
			m_pos.Deserialize(ref reader);
			m_rot.Deserialize(ref reader);
			{reader.Read(out m_maxHp);}
			{reader.Read(out m_extendHp);}
			{reader.Read(out m_currentHp);}
			{reader.Read(out m_extraHp);}
			{reader.Read(out m_godModTime);}

        }

        /// <summary> 
        /// Serialize 
        /// </summary> 
        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
			// Writes the nested values first, then the five numeric fields, in the order the
			// deserializers read them.
			m_caster.Serialize(ref writer); 
			m_target.Serialize(ref writer); 
			m_pos.Serialize(ref writer); 
			m_rot.Serialize(ref writer); 
			writer.Write(m_maxHp);  
			writer.Write(m_extendHp);  
			writer.Write(m_currentHp);  
			writer.Write(m_extraHp);  
			writer.Write(m_godModTime);  
        }
        /// <summary> 
        /// Serialize 
        /// </summary> 
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
			// Mirrors the PacketWriter overload.
			m_caster.Serialize(ref writer); 
			m_target.Serialize(ref writer); 
			m_pos.Serialize(ref writer); 
			m_rot.Serialize(ref writer); 
			writer.Write(m_maxHp);  
			writer.Write(m_extendHp);  
			writer.Write(m_currentHp);  
			writer.Write(m_extraHp);  
			writer.Write(m_godModTime);  
        }

     

        

    };
}
