/*
 * Turns an XML list of named integer values into lookup tables for enum-like structs, and defines
 * those structs. XmlSerializer fills DynamicEnumReader from a DYNAMIC_ENUM_LIST document. Each
 * DynamicEnumRow flattens its rows into a name array indexed by value, and
 * DynamicEnumInitializer.Run hands each array to the matching struct's Initialize, replacing that
 * struct's built-in default tables. The two structs shown wrap one int and convert implicitly to
 * and from int. They print and parse names through those shared static tables, and their XML form
 * is read as a name or a number but written as a number. The *_DATA classes size a decimal array
 * from ENUM_MAX when constructed, so the size depends on whether Run has already loaded that
 * type's tables.
 */
using System.Linq;
using System.Xml.Serialization;

namespace TypeDefine
{
    public class DynamicEnumRow
    {
        /// <summary>
        /// Every &lt;Row&gt; child element becomes one entry, in document order, with no wrapper
        /// element around the list.
        /// </summary>
        [XmlElement("Row")]
        public System.Collections.Generic.List<Row> List{ get; set; }

        /// <summary>
        /// Builds the name array that Initialize expects: each row's NAME is stored at index VALUE.
        /// For rows (NONE,0), (GOLD,1), (ENUM_MAX,3) the result is ["NONE","GOLD",null,"ENUM_MAX"].
        /// </summary>
        public string[] GetList()
        {
            // The array length comes from the last row only, so the last row must carry the
            // highest VALUE; a larger VALUE earlier in the list throws IndexOutOfRangeException,
            // and an empty list throws on List[-1].
            var result = new string[List[List.Count-1].VALUE+1];
            foreach(var row in List)
            {
                // Values that no row uses stay null, which Initialize and GetKeys skip; if two
                // rows share a VALUE, the later row's name wins.
                result[row.VALUE] = row.NAME;
            }
            return result;
        }

        /// <summary>
        /// One name/value pair; the serializer maps NAME and VALUE from child elements of the same
        /// names.
        /// </summary>
        public class Row
        {
            public string NAME{ get; set; }
            public int VALUE{ get; set; }
        }
    }
    
    /// <summary>
    /// Each property is filled from the child element of the same name. An element absent from the
    /// file leaves its property null, and Run then throws NullReferenceException when it calls
    /// GetList on it.
    /// </summary>
    [XmlRoot("DYNAMIC_ENUM_LIST")]
    public class DynamicEnumReader
    {
        [XmlElement("DEFINE_GAME_MODE")] public DynamicEnumRow DEFINE_GAME_MODE{ get; set; }
        [XmlElement("DEFINE_SHOP_TYPE")] public DynamicEnumRow DEFINE_SHOP_TYPE{ get; set; }
        [XmlElement("DEFINE_GEAR_USE_TYPE")] public DynamicEnumRow DEFINE_GEAR_USE_TYPE{ get; set; }
        [XmlElement("DEFINE_AOE_TYPE")] public DynamicEnumRow DEFINE_AOE_TYPE{ get; set; }
        [XmlElement("DEFINE_COMMAND_TYPE")] public DynamicEnumRow DEFINE_COMMAND_TYPE{ get; set; }
        [XmlElement("DEFINE_CONDITION_TYPE")] public DynamicEnumRow DEFINE_CONDITION_TYPE{ get; set; }
        [XmlElement("DEFINE_BUFF_TYPE")] public DynamicEnumRow DEFINE_BUFF_TYPE{ get; set; }
        [XmlElement("DEFINE_VALUE_TYPE")] public DynamicEnumRow DEFINE_VALUE_TYPE{ get; set; }
        [XmlElement("DEFINE_CLASS_TYPE")] public DynamicEnumRow DEFINE_CLASS_TYPE{ get; set; }
        [XmlElement("DEFINE_PROB_TYPE")] public DynamicEnumRow DEFINE_PROB_TYPE{ get; set; }
        [XmlElement("DEFINE_GAME_SCORE_TYPE")] public DynamicEnumRow DEFINE_GAME_SCORE_TYPE{ get; set; }
        [XmlElement("TEXT_TYPE")] public DynamicEnumRow TEXT_TYPE{ get; set; }
        [XmlElement("TUTORIAL_USE_TAB_BUTTON")] public DynamicEnumRow TUTORIAL_USE_TAB_BUTTON{ get; set; }
        [XmlElement("TUTORIAL_USE_BLOCK_SCREEN")] public DynamicEnumRow TUTORIAL_USE_BLOCK_SCREEN{ get; set; }
        [XmlElement("TUTORIAL_PANEL_TYPE")] public DynamicEnumRow TUTORIAL_PANEL_TYPE{ get; set; }
        [XmlElement("TUTORIAL_SIKP_INSERT_INDEX")] public DynamicEnumRow TUTORIAL_SIKP_INSERT_INDEX{ get; set; }
        [XmlElement("MAP_CODE")] public DynamicEnumRow MAP_CODE{ get; set; }
        [XmlElement("MAP_USE")] public DynamicEnumRow MAP_USE{ get; set; }
        [XmlElement("MAP_COMPETITION_USE")] public DynamicEnumRow MAP_COMPETITION_USE{ get; set; }
        [XmlElement("MAP_PRESET_USE")] public DynamicEnumRow MAP_PRESET_USE{ get; set; }
        [XmlElement("ITEMGRADE_GRADE")] public DynamicEnumRow ITEMGRADE_GRADE{ get; set; }
        [XmlElement("ITEM_CODE")] public DynamicEnumRow ITEM_CODE{ get; set; }
        [XmlElement("ITEM_TYPE")] public DynamicEnumRow ITEM_TYPE{ get; set; }
        [XmlElement("ITEM_SUB_TYPE")] public DynamicEnumRow ITEM_SUB_TYPE{ get; set; }
        [XmlElement("ITEM_GENDER")] public DynamicEnumRow ITEM_GENDER{ get; set; }
        [XmlElement("ITEM_DAMAGE_APPLY_TYPE")] public DynamicEnumRow ITEM_DAMAGE_APPLY_TYPE{ get; set; }
        [XmlElement("ITEM_FIRE_TYPE")] public DynamicEnumRow ITEM_FIRE_TYPE{ get; set; }
        [XmlElement("ITEM_BUTTON_TYPE")] public DynamicEnumRow ITEM_BUTTON_TYPE{ get; set; }
        [XmlElement("ITEM_DECK_SHOW")] public DynamicEnumRow ITEM_DECK_SHOW{ get; set; }
        [XmlElement("ACTION_CODE")] public DynamicEnumRow ACTION_CODE{ get; set; }
        [XmlElement("ACTION_TYPE")] public DynamicEnumRow ACTION_TYPE{ get; set; }
        [XmlElement("COMMAND_CONDITION_VALUE_TYPE")] public DynamicEnumRow COMMAND_CONDITION_VALUE_TYPE{ get; set; }
        [XmlElement("BUFF_CODE")] public DynamicEnumRow BUFF_CODE{ get; set; }
        [XmlElement("BUFF_CLASS")] public DynamicEnumRow BUFF_CLASS{ get; set; }
        [XmlElement("RANDOMOBJECT_CODE")] public DynamicEnumRow RANDOMOBJECT_CODE{ get; set; }
        [XmlElement("RANDOMOBJECT_MAP")] public DynamicEnumRow RANDOMOBJECT_MAP{ get; set; }
        [XmlElement("SHOP_CODE")] public DynamicEnumRow SHOP_CODE{ get; set; }
        [XmlElement("SHOP_SALE_TYPE")] public DynamicEnumRow SHOP_SALE_TYPE{ get; set; }
        [XmlElement("SHOPPRIVATE_CODE")] public DynamicEnumRow SHOPPRIVATE_CODE{ get; set; }
        [XmlElement("SHOPSPECIAL_CONDITION_TYPE")] public DynamicEnumRow SHOPSPECIAL_CONDITION_TYPE{ get; set; }
        [XmlElement("REWARD_CODE")] public DynamicEnumRow REWARD_CODE{ get; set; }
        [XmlElement("REWARD_MODE")] public DynamicEnumRow REWARD_MODE{ get; set; }
        [XmlElement("BOX_CODE")] public DynamicEnumRow BOX_CODE{ get; set; }
        [XmlElement("SEASONGRADE_CODE")] public DynamicEnumRow SEASONGRADE_CODE{ get; set; }
        [XmlElement("UI_CODE")] public DynamicEnumRow UI_CODE{ get; set; }
        [XmlElement("RESOURCE_CODE")] public DynamicEnumRow RESOURCE_CODE{ get; set; }
        [XmlElement("GLOBALVARIABLE_CODE")] public DynamicEnumRow GLOBALVARIABLE_CODE{ get; set; }
        [XmlElement("ICON_CODE")] public DynamicEnumRow ICON_CODE{ get; set; }
        [XmlElement("ICON_TYPE")] public DynamicEnumRow ICON_TYPE{ get; set; }
        [XmlElement("HIGHLIGHTSCORE_CODE")] public DynamicEnumRow HIGHLIGHTSCORE_CODE{ get; set; }
        [XmlElement("SEASONREWARD_CODE")] public DynamicEnumRow SEASONREWARD_CODE{ get; set; }
        [XmlElement("COUNTRYCODE_CODE")] public DynamicEnumRow COUNTRYCODE_CODE{ get; set; }
        [XmlElement("COUNTRYCODE_REGIONAL_CODE")] public DynamicEnumRow COUNTRYCODE_REGIONAL_CODE{ get; set; }
        [XmlElement("QUEST_ID")] public DynamicEnumRow QUEST_ID{ get; set; }
        [XmlElement("QUEST_TYPE")] public DynamicEnumRow QUEST_TYPE{ get; set; }
        [XmlElement("QUEST_SUB_TYPE")] public DynamicEnumRow QUEST_SUB_TYPE{ get; set; }
        [XmlElement("CONDITIONS_TYPE")] public DynamicEnumRow CONDITIONS_TYPE{ get; set; }
        [XmlElement("OBJECTIVES_TYPE")] public DynamicEnumRow OBJECTIVES_TYPE{ get; set; }
        [XmlElement("REWARDS_TYPE")] public DynamicEnumRow REWARDS_TYPE{ get; set; }
    }

    public static class DynamicEnumInitializer
    {
        /// <summary>
        /// Replaces the name tables of every listed type with the loaded data. Run it before any
        /// code relies on loaded names, including XML reads and *_DATA construction. If one type's
        /// data throws partway, the types before it keep the new tables and those after it keep
        /// their defaults.
        /// </summary>
        public static void Run(DynamicEnumReader reader)
        {
            DEFINE_GAME_MODE.Initialize(reader.DEFINE_GAME_MODE.GetList());
            DEFINE_SHOP_TYPE.Initialize(reader.DEFINE_SHOP_TYPE.GetList());
            DEFINE_GEAR_USE_TYPE.Initialize(reader.DEFINE_GEAR_USE_TYPE.GetList());
            DEFINE_AOE_TYPE.Initialize(reader.DEFINE_AOE_TYPE.GetList());
            DEFINE_COMMAND_TYPE.Initialize(reader.DEFINE_COMMAND_TYPE.GetList());
            DEFINE_CONDITION_TYPE.Initialize(reader.DEFINE_CONDITION_TYPE.GetList());
            DEFINE_BUFF_TYPE.Initialize(reader.DEFINE_BUFF_TYPE.GetList());
            DEFINE_VALUE_TYPE.Initialize(reader.DEFINE_VALUE_TYPE.GetList());
            DEFINE_CLASS_TYPE.Initialize(reader.DEFINE_CLASS_TYPE.GetList());
            DEFINE_PROB_TYPE.Initialize(reader.DEFINE_PROB_TYPE.GetList());
            DEFINE_GAME_SCORE_TYPE.Initialize(reader.DEFINE_GAME_SCORE_TYPE.GetList());
            TEXT_TYPE.Initialize(reader.TEXT_TYPE.GetList());
            TUTORIAL_USE_TAB_BUTTON.Initialize(reader.TUTORIAL_USE_TAB_BUTTON.GetList());
            TUTORIAL_USE_BLOCK_SCREEN.Initialize(reader.TUTORIAL_USE_BLOCK_SCREEN.GetList());
            TUTORIAL_PANEL_TYPE.Initialize(reader.TUTORIAL_PANEL_TYPE.GetList());
            TUTORIAL_SIKP_INSERT_INDEX.Initialize(reader.TUTORIAL_SIKP_INSERT_INDEX.GetList());
            MAP_CODE.Initialize(reader.MAP_CODE.GetList());
            MAP_USE.Initialize(reader.MAP_USE.GetList());
            MAP_COMPETITION_USE.Initialize(reader.MAP_COMPETITION_USE.GetList());
            MAP_PRESET_USE.Initialize(reader.MAP_PRESET_USE.GetList());
            ITEMGRADE_GRADE.Initialize(reader.ITEMGRADE_GRADE.GetList());
            ITEM_CODE.Initialize(reader.ITEM_CODE.GetList());
            ITEM_TYPE.Initialize(reader.ITEM_TYPE.GetList());
            ITEM_SUB_TYPE.Initialize(reader.ITEM_SUB_TYPE.GetList());
            ITEM_GENDER.Initialize(reader.ITEM_GENDER.GetList());
            ITEM_DAMAGE_APPLY_TYPE.Initialize(reader.ITEM_DAMAGE_APPLY_TYPE.GetList());
            ITEM_FIRE_TYPE.Initialize(reader.ITEM_FIRE_TYPE.GetList());
            ITEM_BUTTON_TYPE.Initialize(reader.ITEM_BUTTON_TYPE.GetList());
            ITEM_DECK_SHOW.Initialize(reader.ITEM_DECK_SHOW.GetList());
            ACTION_CODE.Initialize(reader.ACTION_CODE.GetList());
            ACTION_TYPE.Initialize(reader.ACTION_TYPE.GetList());
            COMMAND_CONDITION_VALUE_TYPE.Initialize(reader.COMMAND_CONDITION_VALUE_TYPE.GetList());
            BUFF_CODE.Initialize(reader.BUFF_CODE.GetList());
            BUFF_CLASS.Initialize(reader.BUFF_CLASS.GetList());
            RANDOMOBJECT_CODE.Initialize(reader.RANDOMOBJECT_CODE.GetList());
            RANDOMOBJECT_MAP.Initialize(reader.RANDOMOBJECT_MAP.GetList());
            SHOP_CODE.Initialize(reader.SHOP_CODE.GetList());
            SHOP_SALE_TYPE.Initialize(reader.SHOP_SALE_TYPE.GetList());
            SHOPPRIVATE_CODE.Initialize(reader.SHOPPRIVATE_CODE.GetList());
            SHOPSPECIAL_CONDITION_TYPE.Initialize(reader.SHOPSPECIAL_CONDITION_TYPE.GetList());
            REWARD_CODE.Initialize(reader.REWARD_CODE.GetList());
            REWARD_MODE.Initialize(reader.REWARD_MODE.GetList());
            BOX_CODE.Initialize(reader.BOX_CODE.GetList());
            SEASONGRADE_CODE.Initialize(reader.SEASONGRADE_CODE.GetList());
            UI_CODE.Initialize(reader.UI_CODE.GetList());
            RESOURCE_CODE.Initialize(reader.RESOURCE_CODE.GetList());
            GLOBALVARIABLE_CODE.Initialize(reader.GLOBALVARIABLE_CODE.GetList());
            ICON_CODE.Initialize(reader.ICON_CODE.GetList());
            ICON_TYPE.Initialize(reader.ICON_TYPE.GetList());
            HIGHLIGHTSCORE_CODE.Initialize(reader.HIGHLIGHTSCORE_CODE.GetList());
            SEASONREWARD_CODE.Initialize(reader.SEASONREWARD_CODE.GetList());
            COUNTRYCODE_CODE.Initialize(reader.COUNTRYCODE_CODE.GetList());
            COUNTRYCODE_REGIONAL_CODE.Initialize(reader.COUNTRYCODE_REGIONAL_CODE.GetList());
            QUEST_ID.Initialize(reader.QUEST_ID.GetList());
            QUEST_TYPE.Initialize(reader.QUEST_TYPE.GetList());
            QUEST_SUB_TYPE.Initialize(reader.QUEST_SUB_TYPE.GetList());
            CONDITIONS_TYPE.Initialize(reader.CONDITIONS_TYPE.GetList());
            OBJECTIVES_TYPE.Initialize(reader.OBJECTIVES_TYPE.GetList());
            REWARDS_TYPE.Initialize(reader.REWARDS_TYPE.GetList());
        }
    }
    
    /// <summary>
    /// Holds one decimal slot per game-mode value.
    /// </summary>
    public class DEFINE_GAME_MODE_DATA : BASE_VARIABLE
    {
        public DEFINE_GAME_MODE_DATA()
        {
            // ENUM_MAX is read now, so an instance created before Run has 10 slots (the built-in
            // default), and one created after has whatever ENUM_MAX maps to in the loaded file.
            DATA = new decimal[DEFINE_GAME_MODE.ENUM_MAX];
        }
    }
    
	/// <summary>
	/// A value type standing in for an enum whose names and count can be replaced at run time.
	/// Equality, hashing and conversion use only m_value, while naming goes through the static
	/// tables.
	/// </summary>
	[System.Serializable]
	public struct DEFINE_GAME_MODE : IXmlSerializable
	{
		/// <summary>
		/// Any int is accepted here, including values with no name; ToString falls back to digits
		/// for those.
		/// </summary>
		public int m_value;

		/// <summary>
		/// Looked up by name on each call, so after Initialize it reflects the loaded list; a
		/// loaded list without an "ENUM_MAX" entry makes this throw KeyNotFoundException.
		/// </summary>
		public static int ENUM_MAX
		{
			get { return ms_nameDictionary["ENUM_MAX"]; }
		} 

		private DEFINE_GAME_MODE(int value)
		{
			m_value = value;
		}

		/// <summary>
		/// Rebuilds all three static tables from a name array indexed by value. The dictionary is
		/// filled first and the fields are assigned afterwards, so a duplicate name makes
		/// Dictionary.Add throw before any table is replaced.
		/// </summary>
		public static void Initialize(string[] nameList)
		{
			var nameDictionary = new System.Collections.Generic.Dictionary<string, int>();
			for(int i=0; i<nameList.Length; ++i)
			{
				// Null entries are gaps in the numbering and get no dictionary key.
				if(nameList[i] != null)
					nameDictionary.Add(nameList[i],i);
			}
			ms_nameList = nameList;
			ms_nameDictionary = nameDictionary;
			// One entry per non-null name, ENUM_MAX included, taken in the dictionary's
			// enumeration order.
			ms_enumList = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(ms_nameDictionary, x => (DEFINE_GAME_MODE)x.Value));
		}

		/// <summary>
		/// Returns every index that has a name, e.g. [0,1,3] for ["NONE","GOLD",null,"ENUM_MAX"].
		/// </summary>
		public static int[] GetKeys()
		{
			var result = new System.Collections.Generic.List<int>();
			for(int i=0; i<ms_nameList.Length; ++i)
			{
				if(ms_nameList[i] != null)
					result.Add(i);
			}
			return result.ToArray();
		}

		public static string[] GetStringValues()
		{
			// Each value is passed through ToString, so the names come from the current
			// ms_nameList.
			return ms_enumList.Select(x => x.ToString()).ToArray();
		}

		/// <summary>
		/// Returns the static array itself, so writing into it changes what later callers see.
		/// </summary>
		public static DEFINE_GAME_MODE[] GetValues()
		{
			return ms_enumList;
		}

		/// <summary>
		/// Matches exact names only, and "ENUM_MAX" also parses; a null value makes the dictionary
		/// lookup throw ArgumentNullException.
		/// </summary>
		public static bool TryParse(string value, out DEFINE_GAME_MODE result)
		{
			if(ms_nameDictionary.ContainsKey(value) == false)
			{
				// 0 converts to the struct through the implicit operator, so a failed parse yields
				// NONE's numeric value.
				result = 0;
				return false;
			}

			result = ms_nameDictionary[value];
			return true;
		}

		/// <summary>
		/// No range check: (DEFINE_GAME_MODE)42 is a valid instance whose ToString returns "42".
		/// </summary>
		public static implicit operator DEFINE_GAME_MODE(int value)
		{
			return new DEFINE_GAME_MODE(value);
		}
		
		public static implicit operator int(DEFINE_GAME_MODE value)
		{
			return value.m_value;
		}

		/// <summary>
		/// Overwrites the value in place with no validation; on a copy held in a collection this
		/// changes only that copy.
		/// </summary>
		public void FastSet(int value)
		{
			m_value = value;
		}
		
		#region
		public static bool operator ==(DEFINE_GAME_MODE obj1,DEFINE_GAME_MODE obj2)
		{
			return obj1.m_value == obj2.m_value;
		}
		
		public static bool operator !=(DEFINE_GAME_MODE obj1,DEFINE_GAME_MODE obj2)
		{
			return obj1.m_value != obj2.m_value;
		}
		
		/// <summary>
		/// Requires the exact runtime type, so a boxed int never equals this struct, even though ==
		/// against an int compiles through the implicit conversion.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}
			
			DEFINE_GAME_MODE val = (DEFINE_GAME_MODE)obj;
			return this.m_value == val.m_value;
		}
		
		/// <summary>
		/// Uses the raw value, which stays consistent with == and Equals because both compare only
		/// m_value.
		/// </summary>
		public override int GetHashCode()
		{
			return this.m_value;
		}
		#endregion
		
		/// <summary>
		/// Uses the current name table: 3 gives "TDM" with the defaults, while -1, 12 or a null gap
		/// give the digits.
		/// </summary>
		public override string ToString()
		{
			if(m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[m_value] == null)
				return m_value.ToString();
			return ms_nameList[m_value];
		}

		#region IXmlSerializable
		
		/// <summary>
		/// Writes the number, not the name, so stored XML does not depend on which names are
		/// loaded.
		/// </summary>
		public void WriteXml(System.Xml.XmlWriter writer)
		{
			writer.WriteString(m_value.ToString());
		}

		/// <summary>
		/// Accepts a current name or a decimal number: "TDM" reads as 3 with the defaults, and "3"
		/// falls through to Convert.ToInt32. Text that is neither throws FormatException.
		/// </summary>
		public void ReadXml(System.Xml.XmlReader reader)
		{
			string text = reader.ReadString();
			if(ms_nameDictionary.ContainsKey(text))
				m_value = ms_nameDictionary[text];
			else
				m_value = System.Convert.ToInt32(text);
			// ReadString stops at the end tag, and this Read moves past it so the serializer
			// continues with the next node.
			reader.Read();
		}
		
		public System.Xml.Schema.XmlSchema GetSchema() { return null; }

		#endregion

		#region define

		/// <summary>
		/// These are compile-time constants and keep these numbers even after Initialize loads a
		/// different numbering; only the name tables change.
		/// </summary>
		public const int NONE                                                           = 0;
		public const int CONTROL                                                        = 1;
		public const int TUTORIAL                                                       = 2;
		public const int TDM                                                            = 3;
		public const int TFM                                                            = 4;
		public const int AOS                                                            = 5;
		public const int TDM_GEAR                                                       = 6;
		public const int SINGLE_TRAINING                                                = 7;
		public const int RANDOM                                                         = 8;
		public const int ANNIHILATION                                                   = 9;

		/// <summary>
		/// Built-in defaults used until Initialize replaces them; ENUM_MAX is stored as an ordinary
		/// name whose value equals the count of real modes.
		/// </summary>
		private static System.Collections.Generic.Dictionary<string, int> ms_nameDictionary = new System.Collections.Generic.Dictionary<string, int>()
		{
			{"NONE",      					0},
			{"CONTROL",      				1},
			{"TUTORIAL",      				2},
			{"TDM",      					3},
			{"TFM",      					4},
			{"AOS",      					5},
			{"TDM_GEAR",      				6},
			{"SINGLE_TRAINING",      					7},
			{"RANDOM",      				8},
			{"ANNIHILATION",      				9},

			{"ENUM_MAX",      				10}
		};

		/// <summary>
		/// Built through the implicit int conversion, and the trailing 10 is the ENUM_MAX entry, so
		/// GetValues returns it alongside the real modes.
		/// </summary>
		private static DEFINE_GAME_MODE[] ms_enumList = 
		{
			NONE      					,
			CONTROL						,
			TUTORIAL					,
			TDM							,
			TFM							,
			AOS							,
			TDM_GEAR					,
			SINGLE_TRAINING  			,
			RANDOM						,
			ANNIHILATION				,

			10							,
		};

		/// <summary>
		/// Indexed by value, so the position of each name must match its number in
		/// ms_nameDictionary for ToString and TryParse to agree.
		/// </summary>
		private static string[] ms_nameList = 
		{
			"NONE",      					
			"CONTROL",      				
			"TUTORIAL",      				
			"TDM",      					
			"TFM",      					
			"AOS",      					
			"TDM_GEAR",      				
			"SINGLE_TRAINING",      		
			"RANDOM",      				
			"ANNIHILATION",      				

			"ENUM_MAX",      				
		};
		#endregion

	}



    /// <summary>
    /// Holds one decimal slot per shop type; constructed before Run it gets 7 slots, the default
    /// ENUM_MAX.
    /// </summary>
    public class DEFINE_SHOP_TYPE_DATA : BASE_VARIABLE
    {
        public DEFINE_SHOP_TYPE_DATA()
        {
            DATA = new decimal[DEFINE_SHOP_TYPE.ENUM_MAX];
        }
    }
    
	/// <summary>
	/// Same pattern as DEFINE_GAME_MODE, with shop-type names and its own static tables, so each
	/// type is loaded and looked up independently.
	/// </summary>
	[System.Serializable]
	public struct DEFINE_SHOP_TYPE : IXmlSerializable
	{
		public int m_value;

		public static int ENUM_MAX
		{
			get { return ms_nameDictionary["ENUM_MAX"]; }
		} 

		private DEFINE_SHOP_TYPE(int value)
		{
			m_value = value;
		}

		/// <summary>
		/// A duplicate name throws before any of this type's tables are replaced; null gaps are
		/// skipped.
		/// </summary>
		public static void Initialize(string[] nameList)
		{
			var nameDictionary = new System.Collections.Generic.Dictionary<string, int>();
			for(int i=0; i<nameList.Length; ++i)
			{
				if(nameList[i] != null)
					nameDictionary.Add(nameList[i],i);
			}
			ms_nameList = nameList;
			ms_nameDictionary = nameDictionary;
			ms_enumList = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(ms_nameDictionary, x => (DEFINE_SHOP_TYPE)x.Value));
		}

		public static int[] GetKeys()
		{
			var result = new System.Collections.Generic.List<int>();
			for(int i=0; i<ms_nameList.Length; ++i)
			{
				if(ms_nameList[i] != null)
					result.Add(i);
			}
			return result.ToArray();
		}

		public static string[] GetStringValues()
		{
			return ms_enumList.Select(x => x.ToString()).ToArray();
		}

		public static DEFINE_SHOP_TYPE[] GetValues()
		{
			return ms_enumList;
		}

		/// <summary>
		/// With the defaults, "GEM" gives 3, while "gem" fails because matching is case-sensitive
		/// and yields 0.
		/// </summary>
		public static bool TryParse(string value, out DEFINE_SHOP_TYPE result)
		{
			if(ms_nameDictionary.ContainsKey(value) == false)
			{
				result = 0;
				return false;
			}

			result = ms_nameDictionary[value];
			return true;
		}

		public static implicit operator DEFINE_SHOP_TYPE(int value)
		{
			return new DEFINE_SHOP_TYPE(value);
		}
		
		public static implicit operator int(DEFINE_SHOP_TYPE value)
		{
			return value.m_value;
		}

		public void FastSet(int value)
		{
			m_value = value;
		}
		
		#region
		public static bool operator ==(DEFINE_SHOP_TYPE obj1,DEFINE_SHOP_TYPE obj2)
		{
			return obj1.m_value == obj2.m_value;
		}
		
		public static bool operator !=(DEFINE_SHOP_TYPE obj1,DEFINE_SHOP_TYPE obj2)
		{
			return obj1.m_value != obj2.m_value;
		}
		
		public override bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}
			
			DEFINE_SHOP_TYPE val = (DEFINE_SHOP_TYPE)obj;
			return this.m_value == val.m_value;
		}
		
		public override int GetHashCode()
		{
			return this.m_value;
		}
		#endregion
		
		/// <summary>
		/// With the defaults, 5 gives "SKIN" and 7 gives "ENUM_MAX", while 8 gives "8".
		/// </summary>
		public override string ToString()
		{
			if(m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[m_value] == null)
				return m_value.ToString();
			return ms_nameList[m_value];
		}

		#region IXmlSerializable
		
		public void WriteXml(System.Xml.XmlWriter writer)
		{
			writer.WriteString(m_value.ToString());
		}

		/// <summary>
		/// A known name maps to its current number; other text must parse as an integer or
		/// Convert.ToInt32 throws FormatException.
		/// </summary>
		public void ReadXml(System.Xml.XmlReader reader)
		{
			string text = reader.ReadString();
			if(ms_nameDictionary.ContainsKey(text))
				m_value = ms_nameDictionary[text];
			else
				m_value = System.Convert.ToInt32(text);
			reader.Read();
		}
		
		public System.Xml.Schema.XmlSchema GetSchema() { return null; }

		#endregion

		#region define

		/// <summary>
		/// Fixed at compile time; they match the loaded data only if the file uses the same
		/// numbering.
		/// </summary>
		public const int NONE                                                           = 0;
		public const int GOLD                                                           = 1;
		public const int BOX                                                            = 2;
		public const int GEM                                                            = 3;
		public const int ITEM                                                           = 4;
		public const int SKIN                                                           = 5;
		public const int SPECIAL                                                        = 6;

		/// <summary>
		/// Default tables until Run; ENUM_MAX (7) sizes DEFINE_SHOP_TYPE_DATA.
		/// </summary>
		private static System.Collections.Generic.Dictionary<string, int> ms_nameDictionary = new System.Collections.Generic.Dictionary<string, int>()
		{
			{"NONE",      					0},
			{"GOLD",      					1},
			{"BOX",      					2},
			{"GEM",      					3},
			{"ITEM",      					4},
			{"SKIN",      					5},
			{"SPECIAL",      				6},

			{"ENUM_MAX",      				7}
		};

		private static DEFINE_SHOP_TYPE[] ms_enumList = 
		{
			NONE      					,
			GOLD						,
			BOX      					,
			GEM      					,
			ITEM      					,
			SKIN      					,
			SPECIAL      				,

			7							,
		};

		private static string[] ms_nameList = 
		{
			"NONE",      					
			"GOLD",      					
			"BOX",      					
			"GEM",      					
			"ITEM",      					
			"SKIN",      					
			"SPECIAL",      				

			"ENUM_MAX",      				
		};
		#endregion

	}



    /// <summary>
    /// Holds one decimal slot per gear-use type, sized from DEFINE_GEAR_USE_TYPE.ENUM_MAX at
    /// construction.
    /// </summary>
    public class DEFINE_GEAR_USE_TYPE_DATA : BASE_VARIABLE
    {
        public DEFINE_GEAR_USE_TYPE_DATA()
        {
            // Read at construction time, so whether Run has already loaded that type's tables
            // decides the length.
            DATA = new decimal[DEFINE_GEAR_USE_TYPE.ENUM_MAX];
        }
    }

}
