/*
 * Defines int-backed enum-like structs and decimal arrays sized to them. Each struct keeps three
 * static tables that must agree: a name-to-value dictionary, a list of values, and a name array
 * whose index is the value and whose gaps hold null. ToString, TryParse, GetKeys and ReadXml all
 * read these tables. Initialize swaps in all three tables from one new name array, so calls made
 * before it see the built-in tables and calls made after see the new ones. The DATA classes read
 * ENUM_MAX when they are constructed, so an instance built before Initialize keeps the old length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;


namespace TypeDefine
{
	/// <summary>
	/// Wraps a plain int, so any int converts in implicitly, including values with no name. The
	/// named constants are ints, so a comparison such as value == ROOF_TOP first converts the
	/// constant to this struct.
	/// </summary>
	[System.Serializable]
	public struct RANDOMOBJECT_MAP : IXmlSerializable
	{
	    /// <summary>
	    /// Public and writable. A default-constructed struct holds 0, which equals NONE.
	    /// </summary>
	    public int m_value;
	
	    private RANDOMOBJECT_MAP(int value)
	    {
	        m_value = value;
	    }
	
		
		//0
		public const int NONE = 0;
		//1
		public const int PANIC_SPACE = 1;
		//2
		public const int ROOF_TOP = 2;
		//3
		public const int LOST_TEMPLE = 3;

	    /// <summary>
	    /// Also holds ENUM_MAX, set one past the last real value (4 here). The ENUM_MAX property
	    /// reads that entry, and TryParse accepts the name as well.
	    /// </summary>
	    private static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>()
	    {
			{"NONE", 0},
			{"PANIC_SPACE", 1},
			{"ROOF_TOP", 2},
			{"LOST_TEMPLE", 3},
			{"ENUM_MAX", 4},
	    }; 
	    /// <summary>
	    /// Built through the implicit int conversion. It also contains the ENUM_MAX value 4, so
	    /// GetValues and GetStringValues return that value too.
	    /// </summary>
	    private static RANDOMOBJECT_MAP[] ms_enumList = {0, 1, 2, 3, 4}; 
	    /// <summary>
	    /// Each name sits at the index equal to its value. ToString relies on this when it maps a
	    /// value back to its name.
	    /// </summary>
	    private static string[] ms_nameList = {"NONE", "PANIC_SPACE", "ROOF_TOP", "LOST_TEMPLE", "ENUM_MAX"}; 

		/// <summary>
		/// Looked up on every read, not cached. After Initialize, reading it throws
		/// KeyNotFoundException if the new name array has no "ENUM_MAX" entry.
		/// </summary>
		public static int ENUM_MAX		{			get			{				return ms_nameDictionary["ENUM_MAX"];			}		}

	    public static void Initialize(string[] nameList)
	    {
	        // The new dictionary is built completely before any static field is assigned. If a
	        // name appears twice, Add throws ArgumentException and the old tables stay in place. A
	        // null nameList throws at Length.
	        var enumDictionary = new Dictionary<string, int>();
	
	        for (int i = 0 ; i < nameList.Length ; i++)
	        {
				// A null entry marks an unused value. It is skipped, so that index gets no name,
				// but the indices after it still equal their values.
				if(nameList[i] != null)
				{	
					enumDictionary.Add(nameList[i] ,i);
		        }
			}
	
	        // The caller's array is kept as it is, not copied. Changing it later changes what
	        // ToString and GetKeys return.
	        ms_nameList = nameList;
	        ms_nameDictionary = enumDictionary;
			// Values come from the dictionary, so gaps are left out. For example, {"NONE", null,
			// "A"} yields the values 0 and 2.
			ms_enumList = ms_nameDictionary.Select(x => (RANDOMOBJECT_MAP)x.Value).ToArray();
	    }

		/// <summary>
		/// Returns the index of each non-null name, which is also its value. With the built-in
		/// table this is 0 to 4, ENUM_MAX included.
		/// </summary>
		public static int[] GetKeys()
	    {
			List<int> keys = new List<int>();
			
	        for (int i = 0 ; i < ms_nameList.Length ; i++)
	        {
				if(ms_nameList[i] != null)
				{	
					keys.Add(i);
		        }
			}
	
	        return keys.ToArray();
	    }

		/// <summary>
		/// Each listed value indexes a non-null name, so the result holds names, not digits, as
		/// long as the tables agree.
		/// </summary>
		public static string[] GetStringValues()
		{
			return ms_enumList.Select(x => x.ToString()).ToArray();
		}
		
	    /// <summary>
	    /// Returns the static array itself. A caller that writes into it changes what later calls
	    /// of GetValues and GetStringValues return.
	    /// </summary>
	    public static RANDOMOBJECT_MAP[] GetValues()
	    {
	        return ms_enumList;
	    }
	
	    /// <summary>
	    /// The match is exact and case-sensitive, using the dictionary's default comparer. A null
	    /// value makes ContainsKey throw ArgumentNullException. On failure the result is NONE, so
	    /// callers must check the returned bool rather than the result.
	    /// </summary>
	    public static bool TryParse(string value, out RANDOMOBJECT_MAP result)
	    {
	        if (ms_nameDictionary.ContainsKey(value) == false)
	        {
	            result = NONE;
	            return false;
	        }
	
	        result = (RANDOMOBJECT_MAP)ms_nameDictionary[value];
	        return true;
	    }
	
	    /// <summary>
	    /// Does no range check. For example, 99 becomes a value that no name describes, and its
	    /// ToString returns "99".
	    /// </summary>
	    public static implicit operator RANDOMOBJECT_MAP(int value)
	    {
	        return new RANDOMOBJECT_MAP(value);
	    }
	
	    public static implicit operator int(RANDOMOBJECT_MAP value)
	    {
	        return value.m_value;
	    }
	
	    /// <summary>
	    /// Changes only this struct instance. Calling it on a copy, such as an element read out of
	    /// a list, leaves the stored original unchanged.
	    /// </summary>
	    public void FastSet(int value)
	    {
	        m_value = value;
	    }
	
	    public static bool operator ==(RANDOMOBJECT_MAP obj1, RANDOMOBJECT_MAP obj2)
	    {
	        return obj1.m_value == obj2.m_value;
	    }
	
	    public static bool operator !=(RANDOMOBJECT_MAP obj1, RANDOMOBJECT_MAP obj2)
	    {
	        return obj1.m_value != obj2.m_value;
	    }
	
	    /// <summary>
	    /// Requires the exact same runtime type. A boxed int 2 is therefore not Equal to ROOF_TOP,
	    /// even though == with an int converts the int and returns true.
	    /// </summary>
	    public override bool Equals(object obj)
	    {
	        // If parameter is null return false.
	        if (obj == null || GetType() != obj.GetType())
	        {
	            return false;
	        }
			RANDOMOBJECT_MAP p = (RANDOMOBJECT_MAP)obj;
	        return m_value == p.m_value;
	    }
	
	    /// <summary>
	    /// Uses the raw value, so values that are Equal always hash alike.
	    /// </summary>
	    public override int GetHashCode()
	    {
	        return m_value;
	    }
	
	    /// <summary>
	    /// Falls back to digits when the value is negative, past the end of the array, or on a null
	    /// gap. Otherwise it returns the name at that index.
	    /// </summary>
	    public override string ToString()
	    {
	        if (m_value < 0 || ms_nameList.Length <= m_value ||
	            ms_nameList[m_value] == null)
	        {
	            return m_value.ToString();
	        }
	
	        return ms_nameList[m_value];
	    }
	
	    /// <summary>
	    /// Always writes the number, never the name. ReadXml accepts either form, so a value
	    /// written here reads back unchanged.
	    /// </summary>
	    public void WriteXml(XmlWriter writer)
	    {
			writer.WriteString(m_value.ToString());
	    }
	
	    public void ReadXml(XmlReader reader)
	    {
	        // Reads the element's text content. It is tried as a name first; only text that is not
	        // a name is parsed as a number.
	        var text = reader.ReadString();
	
	        if (ms_nameDictionary.ContainsKey(text))
	        {
	            m_value = ms_nameDictionary[text];
	        }
	        else
	        {
	            // Convert.ToInt32 throws FormatException on text that is neither a name nor a
	            // number, and OverflowException when the number is out of int range.
	            m_value = Convert.ToInt32(text);
	        }
			
			// Moves the reader past the end of the element that was just read, so the serializer
			// goes on from the next node.
			reader.Read();
	    }
	
	    /// <summary>
	    /// Returning null is the usual IXmlSerializable choice; the schema is not used.
	    /// </summary>
	    public XmlSchema GetSchema()
	    {
	        return null;
	    }
	}
	
	
	
	
	
	
	
	/// <summary>
	/// Sizes DATA by ENUM_MAX (173), giving one decimal slot for each code value 0 to 172. A
	/// SHOP_CODE can then be used directly as an index, and gap values get unused slots.
	/// </summary>
	public class SHOP_CODE_DATA : BASE_VARIABLE
	{
		public SHOP_CODE_DATA() : base()
		{
			// Reads ENUM_MAX at construction time, so this length follows whatever table SHOP_CODE
			// held at that moment.
			DATA = new decimal[(int)SHOP_CODE.ENUM_MAX];
			
		}
	}
	

	
	/// <summary>
	/// Uses the same design as RANDOMOBJECT_MAP, but its values are sparse. Gaps such as 3–6,
	/// 11–14, 27, 45–61 and 138–139 have no name.
	/// </summary>
	[System.Serializable]
	public struct SHOP_CODE : IXmlSerializable
	{
	    public int m_value;
	
	    private SHOP_CODE(int value)
	    {
	        m_value = value;
	    }
	
		
		//0
		public const int NONE = 0;
		//1
		public const int GOLD_1000 = 1;
		//2
		public const int GOLD_10000 = 2;
		//7
		public const int ADAM_5 = 7;
		//8
		public const int ADAM_10 = 8;
		//9
		public const int ADAM_20 = 9;
		//10
		public const int ADAM_30 = 10;
		//15
		public const int M4A1_5 = 15;
		//16
		public const int M4A1_10 = 16;
		//17
		public const int M4A1_20 = 17;
		//18
		public const int M4A1_30 = 18;
		//19
		public const int AK47_5 = 19;
		//20
		public const int AK47_10 = 20;
		//21
		public const int AK47_20 = 21;
		//22
		public const int AK47_30 = 22;
		//23
		public const int KSG15_5 = 23;
		//24
		public const int KSG15_10 = 24;
		//25
		public const int KSG15_20 = 25;
		//26
		public const int KSG15_30 = 26;
		//28
		public const int BEGINER_SPECIAL = 28;
		//29
		public const int BEGINER_SPECIAL_1 = 29;
		//30
		public const int BEGINER_SPECIAL_2 = 30;
		//31
		public const int BEGINER_SPECIAL_ALL = 31;
		//32
		public const int BEGINER_SPECIAL_GOLD = 32;
		//33
		public const int KRISS_VECTOR_5 = 33;
		//34
		public const int KRISS_VECTOR_10 = 34;
		//35
		public const int KRISS_VECTOR_20 = 35;
		//36
		public const int KRISS_VECTOR_30 = 36;
		//37
		public const int AWP_5 = 37;
		//38
		public const int AWP_10 = 38;
		//39
		public const int AWP_20 = 39;
		//40
		public const int AWP_30 = 40;
		//41
		public const int DOUBLE_BARREL_5 = 41;
		//42
		public const int DOUBLE_BARREL_10 = 42;
		//43
		public const int DOUBLE_BARREL_20 = 43;
		//44
		public const int DOUBLE_BARREL_30 = 44;
		//62
		public const int IRENE_5 = 62;
		//63
		public const int IRENE_10 = 63;
		//64
		public const int IRENE_20 = 64;
		//65
		public const int IRENE_30 = 65;
		//70
		public const int P90_5 = 70;
		//71
		public const int P90_10 = 71;
		//72
		public const int P90_20 = 72;
		//73
		public const int P90_30 = 73;
		//78
		public const int BULLET_SHIELD_5 = 78;
		//79
		public const int BULLET_SHIELD_10 = 79;
		//80
		public const int BULLET_SHIELD_20 = 80;
		//81
		public const int BULLET_SHIELD_30 = 81;
		//82
		public const int UAV_5 = 82;
		//83
		public const int UAV_10 = 83;
		//84
		public const int UAV_20 = 84;
		//85
		public const int UAV_30 = 85;
		//86
		public const int EVASION_5 = 86;
		//87
		public const int EVASION_10 = 87;
		//88
		public const int EVASION_20 = 88;
		//89
		public const int EVASION_30 = 89;
		//90
		public const int GRAVITY_GRENADE_5 = 90;
		//91
		public const int GRAVITY_GRENADE_10 = 91;
		//92
		public const int GRAVITY_GRENADE_20 = 92;
		//93
		public const int GRAVITY_GRENADE_30 = 93;
		//94
		public const int KNOCKBACK_5 = 94;
		//95
		public const int KNOCKBACK_10 = 95;
		//96
		public const int KNOCKBACK_20 = 96;
		//97
		public const int KNOCKBACK_30 = 97;
		//102
		public const int TRAP_5 = 102;
		//103
		public const int TRAP_10 = 103;
		//104
		public const int TRAP_20 = 104;
		//105
		public const int TRAP_30 = 105;
		//106
		public const int PORTAL_5 = 106;
		//107
		public const int PORTAL_10 = 107;
		//108
		public const int PORTAL_20 = 108;
		//109
		public const int PORTAL_30 = 109;
		//110
		public const int EXTRA_ARMOUR_5 = 110;
		//111
		public const int EXTRA_ARMOUR_10 = 111;
		//112
		public const int EXTRA_ARMOUR_20 = 112;
		//113
		public const int EXTRA_ARMOUR_30 = 113;
		//114
		public const int PISTOL_5 = 114;
		//115
		public const int PISTOL_10 = 115;
		//116
		public const int PISTOL_20 = 116;
		//117
		public const int PISTOL_30 = 117;
		//118
		public const int TURRET_5 = 118;
		//119
		public const int TURRET_10 = 119;
		//120
		public const int TURRET_20 = 120;
		//121
		public const int TURRET_30 = 121;
		//122
		public const int MEDIC_KIT_5 = 122;
		//123
		public const int MEDIC_KIT_10 = 123;
		//124
		public const int MEDIC_KIT_20 = 124;
		//125
		public const int MEDIC_KIT_30 = 125;
		//126
		public const int STUN_GRENADE_5 = 126;
		//127
		public const int STUN_GRENADE_10 = 127;
		//128
		public const int STUN_GRENADE_20 = 128;
		//129
		public const int STUN_GRENADE_30 = 129;
		//130
		public const int FRAG_GRENADE_5 = 130;
		//131
		public const int FRAG_GRENADE_10 = 131;
		//132
		public const int FRAG_GRENADE_20 = 132;
		//133
		public const int FRAG_GRENADE_30 = 133;
		//134
		public const int SAM_5 = 134;
		//135
		public const int SAM_10 = 135;
		//136
		public const int SAM_20 = 136;
		//137
		public const int SAM_30 = 137;
		//140
		public const int GEM_500 = 140;
		//143
		public const int GEM_1200 = 143;
		//144
		public const int GOLD_100 = 144;
		//145
		public const int GEM_80 = 145;
		//146
		public const int GEM_2500 = 146;
		//147
		public const int GEM_6500 = 147;
		//148
		public const int GEM_14000 = 148;
		//149
		public const int FW14_5 = 149;
		//150
		public const int FW14_10 = 150;
		//151
		public const int FW14_20 = 151;
		//152
		public const int FW14_30 = 152;
		//153
		public const int KNIFE_5 = 153;
		//154
		public const int KNIFE_10 = 154;
		//155
		public const int KNIFE_20 = 155;
		//156
		public const int KNIFE_30 = 156;
		//157
		public const int SPEEDKIT_5 = 157;
		//158
		public const int SPEEDKIT_10 = 158;
		//159
		public const int SPEEDKIT_20 = 159;
		//160
		public const int SPEEDKIT_30 = 160;
		//161
		public const int FIRE_POWER_5 = 161;
		//162
		public const int FIRE_POWER_10 = 162;
		//163
		public const int FIRE_POWER_20 = 163;
		//164
		public const int FIRE_POWER_30 = 164;
		//165
		public const int DEVASTATOR_5 = 165;
		//166
		public const int DEVASTATOR_10 = 166;
		//167
		public const int DEVASTATOR_20 = 167;
		//168
		public const int DEVASTATOR_30 = 168;
		//169
		public const int BIOTIC_WAVE_5 = 169;
		//170
		public const int BIOTIC_WAVE_10 = 170;
		//171
		public const int BIOTIC_WAVE_20 = 171;
		//172
		public const int BIOTIC_WAVE_30 = 172;

	    /// <summary>
	    /// Maps each name to its code. ENUM_MAX is 173, one past the highest code 172
	    /// (BIOTIC_WAVE_30).
	    /// </summary>
	    private static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>()
	    {
			{"NONE", 0},
			{"GOLD_1000", 1},
			{"GOLD_10000", 2},
			{"ADAM_5", 7},
			{"ADAM_10", 8},
			{"ADAM_20", 9},
			{"ADAM_30", 10},
			{"M4A1_5", 15},
			{"M4A1_10", 16},
			{"M4A1_20", 17},
			{"M4A1_30", 18},
			{"AK47_5", 19},
			{"AK47_10", 20},
			{"AK47_20", 21},
			{"AK47_30", 22},
			{"KSG15_5", 23},
			{"KSG15_10", 24},
			{"KSG15_20", 25},
			{"KSG15_30", 26},
			{"BEGINER_SPECIAL", 28},
			{"BEGINER_SPECIAL_1", 29},
			{"BEGINER_SPECIAL_2", 30},
			{"BEGINER_SPECIAL_ALL", 31},
			{"BEGINER_SPECIAL_GOLD", 32},
			{"KRISS_VECTOR_5", 33},
			{"KRISS_VECTOR_10", 34},
			{"KRISS_VECTOR_20", 35},
			{"KRISS_VECTOR_30", 36},
			{"AWP_5", 37},
			{"AWP_10", 38},
			{"AWP_20", 39},
			{"AWP_30", 40},
			{"DOUBLE_BARREL_5", 41},
			{"DOUBLE_BARREL_10", 42},
			{"DOUBLE_BARREL_20", 43},
			{"DOUBLE_BARREL_30", 44},
			{"IRENE_5", 62},
			{"IRENE_10", 63},
			{"IRENE_20", 64},
			{"IRENE_30", 65},
			{"P90_5", 70},
			{"P90_10", 71},
			{"P90_20", 72},
			{"P90_30", 73},
			{"BULLET_SHIELD_5", 78},
			{"BULLET_SHIELD_10", 79},
			{"BULLET_SHIELD_20", 80},
			{"BULLET_SHIELD_30", 81},
			{"UAV_5", 82},
			{"UAV_10", 83},
			{"UAV_20", 84},
			{"UAV_30", 85},
			{"EVASION_5", 86},
			{"EVASION_10", 87},
			{"EVASION_20", 88},
			{"EVASION_30", 89},
			{"GRAVITY_GRENADE_5", 90},
			{"GRAVITY_GRENADE_10", 91},
			{"GRAVITY_GRENADE_20", 92},
			{"GRAVITY_GRENADE_30", 93},
			{"KNOCKBACK_5", 94},
			{"KNOCKBACK_10", 95},
			{"KNOCKBACK_20", 96},
			{"KNOCKBACK_30", 97},
			{"TRAP_5", 102},
			{"TRAP_10", 103},
			{"TRAP_20", 104},
			{"TRAP_30", 105},
			{"PORTAL_5", 106},
			{"PORTAL_10", 107},
			{"PORTAL_20", 108},
			{"PORTAL_30", 109},
			{"EXTRA_ARMOUR_5", 110},
			{"EXTRA_ARMOUR_10", 111},
			{"EXTRA_ARMOUR_20", 112},
			{"EXTRA_ARMOUR_30", 113},
			{"PISTOL_5", 114},
			{"PISTOL_10", 115},
			{"PISTOL_20", 116},
			{"PISTOL_30", 117},
			{"TURRET_5", 118},
			{"TURRET_10", 119},
			{"TURRET_20", 120},
			{"TURRET_30", 121},
			{"MEDIC_KIT_5", 122},
			{"MEDIC_KIT_10", 123},
			{"MEDIC_KIT_20", 124},
			{"MEDIC_KIT_30", 125},
			{"STUN_GRENADE_5", 126},
			{"STUN_GRENADE_10", 127},
			{"STUN_GRENADE_20", 128},
			{"STUN_GRENADE_30", 129},
			{"FRAG_GRENADE_5", 130},
			{"FRAG_GRENADE_10", 131},
			{"FRAG_GRENADE_20", 132},
			{"FRAG_GRENADE_30", 133},
			{"SAM_5", 134},
			{"SAM_10", 135},
			{"SAM_20", 136},
			{"SAM_30", 137},
			{"GEM_500", 140},
			{"GEM_1200", 143},
			{"GOLD_100", 144},
			{"GEM_80", 145},
			{"GEM_2500", 146},
			{"GEM_6500", 147},
			{"GEM_14000", 148},
			{"FW14_5", 149},
			{"FW14_10", 150},
			{"FW14_20", 151},
			{"FW14_30", 152},
			{"KNIFE_5", 153},
			{"KNIFE_10", 154},
			{"KNIFE_20", 155},
			{"KNIFE_30", 156},
			{"SPEEDKIT_5", 157},
			{"SPEEDKIT_10", 158},
			{"SPEEDKIT_20", 159},
			{"SPEEDKIT_30", 160},
			{"FIRE_POWER_5", 161},
			{"FIRE_POWER_10", 162},
			{"FIRE_POWER_20", 163},
			{"FIRE_POWER_30", 164},
			{"DEVASTATOR_5", 165},
			{"DEVASTATOR_10", 166},
			{"DEVASTATOR_20", 167},
			{"DEVASTATOR_30", 168},
			{"BIOTIC_WAVE_5", 169},
			{"BIOTIC_WAVE_10", 170},
			{"BIOTIC_WAVE_20", 171},
			{"BIOTIC_WAVE_30", 172},
			{"ENUM_MAX", 173},
	    }; 
	    /// <summary>
	    /// Lists only the named codes, in ascending order, and ends with the ENUM_MAX value 173.
	    /// </summary>
	    private static SHOP_CODE[] ms_enumList = {0, 1, 2, 7, 8, 9, 10, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 62, 63, 64, 65, 70, 71, 72, 73, 78, 79, 80, 81, 82, 83, 84, 85, 86, 87, 88, 89, 90, 91, 92, 93, 94, 95, 96, 97, 102, 103, 104, 105, 106, 107, 108, 109, 110, 111, 112, 113, 114, 115, 116, 117, 118, 119, 120, 121, 122, 123, 124, 125, 126, 127, 128, 129, 130, 131, 132, 133, 134, 135, 136, 137, 140, 143, 144, 145, 146, 147, 148, 149, 150, 151, 152, 153, 154, 155, 156, 157, 158, 159, 160, 161, 162, 163, 164, 165, 166, 167, 168, 169, 170, 171, 172, 173}; 
	    /// <summary>
	    /// Every index equals its code, and each gap holds null. For example, ms_nameList[140] is
	    /// "GEM_500", and ms_nameList[141] and [142] are null.
	    /// </summary>
	    private static string[] ms_nameList = {"NONE", "GOLD_1000", "GOLD_10000", null, null, null, null, "ADAM_5", "ADAM_10", "ADAM_20", "ADAM_30", null, null, null, null, "M4A1_5", "M4A1_10", "M4A1_20", "M4A1_30", "AK47_5", "AK47_10", "AK47_20", "AK47_30", "KSG15_5", "KSG15_10", "KSG15_20", "KSG15_30", null, "BEGINER_SPECIAL", "BEGINER_SPECIAL_1", "BEGINER_SPECIAL_2", "BEGINER_SPECIAL_ALL", "BEGINER_SPECIAL_GOLD", "KRISS_VECTOR_5", "KRISS_VECTOR_10", "KRISS_VECTOR_20", "KRISS_VECTOR_30", "AWP_5", "AWP_10", "AWP_20", "AWP_30", "DOUBLE_BARREL_5", "DOUBLE_BARREL_10", "DOUBLE_BARREL_20", "DOUBLE_BARREL_30", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "IRENE_5", "IRENE_10", "IRENE_20", "IRENE_30", null, null, null, null, "P90_5", "P90_10", "P90_20", "P90_30", null, null, null, null, "BULLET_SHIELD_5", "BULLET_SHIELD_10", "BULLET_SHIELD_20", "BULLET_SHIELD_30", "UAV_5", "UAV_10", "UAV_20", "UAV_30", "EVASION_5", "EVASION_10", "EVASION_20", "EVASION_30", "GRAVITY_GRENADE_5", "GRAVITY_GRENADE_10", "GRAVITY_GRENADE_20", "GRAVITY_GRENADE_30", "KNOCKBACK_5", "KNOCKBACK_10", "KNOCKBACK_20", "KNOCKBACK_30", null, null, null, null, "TRAP_5", "TRAP_10", "TRAP_20", "TRAP_30", "PORTAL_5", "PORTAL_10", "PORTAL_20", "PORTAL_30", "EXTRA_ARMOUR_5", "EXTRA_ARMOUR_10", "EXTRA_ARMOUR_20", "EXTRA_ARMOUR_30", "PISTOL_5", "PISTOL_10", "PISTOL_20", "PISTOL_30", "TURRET_5", "TURRET_10", "TURRET_20", "TURRET_30", "MEDIC_KIT_5", "MEDIC_KIT_10", "MEDIC_KIT_20", "MEDIC_KIT_30", "STUN_GRENADE_5", "STUN_GRENADE_10", "STUN_GRENADE_20", "STUN_GRENADE_30", "FRAG_GRENADE_5", "FRAG_GRENADE_10", "FRAG_GRENADE_20", "FRAG_GRENADE_30", "SAM_5", "SAM_10", "SAM_20", "SAM_30", null, null, "GEM_500", null, null, "GEM_1200", "GOLD_100", "GEM_80", "GEM_2500", "GEM_6500", "GEM_14000", "FW14_5", "FW14_10", "FW14_20", "FW14_30", "KNIFE_5", "KNIFE_10", "KNIFE_20", "KNIFE_30", "SPEEDKIT_5", "SPEEDKIT_10", "SPEEDKIT_20", "SPEEDKIT_30", "FIRE_POWER_5", "FIRE_POWER_10", "FIRE_POWER_20", "FIRE_POWER_30", "DEVASTATOR_5", "DEVASTATOR_10", "DEVASTATOR_20", "DEVASTATOR_30", "BIOTIC_WAVE_5", "BIOTIC_WAVE_10", "BIOTIC_WAVE_20", "BIOTIC_WAVE_30", "ENUM_MAX"}; 

		public static int ENUM_MAX		{			get			{				return ms_nameDictionary["ENUM_MAX"];			}		}

	    /// <summary>
	    /// Replaces all three SHOP_CODE tables. A new array must put each name at its code's index
	    /// and list "ENUM_MAX" if ENUM_MAX and SHOP_CODE_DATA are to keep working.
	    /// </summary>
	    public static void Initialize(string[] nameList)
	    {
	        var enumDictionary = new Dictionary<string, int>();
	
	        for (int i = 0 ; i < nameList.Length ; i++)
	        {
				if(nameList[i] != null)
				{	
					enumDictionary.Add(nameList[i] ,i);
		        }
			}
	
	        ms_nameList = nameList;
	        ms_nameDictionary = enumDictionary;
			// Any value left as null in the new array drops out of GetValues, just as the gaps do
			// in the built-in table.
			ms_enumList = ms_nameDictionary.Select(x => (SHOP_CODE)x.Value).ToArray();
	    }

		/// <summary>
		/// With the built-in table the result skips the gaps. It goes 0, 1, 2, 7, 8, … and ends at
		/// 173.
		/// </summary>
		public static int[] GetKeys()
	    {
			List<int> keys = new List<int>();
			
	        for (int i = 0 ; i < ms_nameList.Length ; i++)
	        {
				if(ms_nameList[i] != null)
				{	
					keys.Add(i);
		        }
			}
	
	        return keys.ToArray();
	    }

		/// <summary>
		/// Produces the names in the same order as GetValues, for example "NONE", "GOLD_1000",
		/// "GOLD_10000", "ADAM_5", and so on.
		/// </summary>
		public static string[] GetStringValues()
		{
			return ms_enumList.Select(x => x.ToString()).ToArray();
		}
		
	    public static SHOP_CODE[] GetValues()
	    {
	        return ms_enumList;
	    }
	
	    /// <summary>
	    /// For example, "GEM_80" gives 145 and returns true. "gem_80" fails because of case and
	    /// gives NONE.
	    /// </summary>
	    public static bool TryParse(string value, out SHOP_CODE result)
	    {
	        if (ms_nameDictionary.ContainsKey(value) == false)
	        {
	            result = NONE;
	            return false;
	        }
	
	        result = (SHOP_CODE)ms_nameDictionary[value];
	        return true;
	    }
	
	    /// <summary>
	    /// No check is made against the gaps. For example, (SHOP_CODE)50 is accepted although no
	    /// code 50 exists.
	    /// </summary>
	    public static implicit operator SHOP_CODE(int value)
	    {
	        return new SHOP_CODE(value);
	    }
	
	    public static implicit operator int(SHOP_CODE value)
	    {
	        return value.m_value;
	    }
	
	    /// <summary>
	    /// Sets the raw value without validating it, the same as the implicit conversion.
	    /// </summary>
	    public void FastSet(int value)
	    {
	        m_value = value;
	    }
	
	    public static bool operator ==(SHOP_CODE obj1, SHOP_CODE obj2)
	    {
	        return obj1.m_value == obj2.m_value;
	    }
	
	    public static bool operator !=(SHOP_CODE obj1, SHOP_CODE obj2)
	    {
	        return obj1.m_value != obj2.m_value;
	    }
	
	    /// <summary>
	    /// A boxed int is never Equal, even one with the same number, because the type check fails
	    /// first.
	    /// </summary>
	    public override bool Equals(object obj)
	    {
	        // If parameter is null return false.
	        if (obj == null || GetType() != obj.GetType())
	        {
	            return false;
	        }
			SHOP_CODE p = (SHOP_CODE)obj;
	        return m_value == p.m_value;
	    }
	
	    public override int GetHashCode()
	    {
	        return m_value;
	    }
	
	    /// <summary>
	    /// For example, 140 gives "GEM_500", the gap value 50 gives "50", and 173 gives "ENUM_MAX".
	    /// </summary>
	    public override string ToString()
	    {
	        if (m_value < 0 || ms_nameList.Length <= m_value ||
	            ms_nameList[m_value] == null)
	        {
	            return m_value.ToString();
	        }
	
	        return ms_nameList[m_value];
	    }
	
	    public void WriteXml(XmlWriter writer)
	    {
			writer.WriteString(m_value.ToString());
	    }
	
	    /// <summary>
	    /// Both "GEM_500" and "140" read as 140. An unknown name that is not numeric throws instead
	    /// of falling back to NONE.
	    /// </summary>
	    public void ReadXml(XmlReader reader)
	    {
	        var text = reader.ReadString();
	
	        if (ms_nameDictionary.ContainsKey(text))
	        {
	            m_value = ms_nameDictionary[text];
	        }
	        else
	        {
	            m_value = Convert.ToInt32(text);
	        }
			
			// Without this step the reader would stay on the element just read instead of moving
			// to the next node.
			reader.Read();
	    }
	
	    public XmlSchema GetSchema()
	    {
	        return null;
	    }
	}
	
	
	
	
	
	
	
	/// <summary>
	/// Sizes DATA by SHOP_SALE_TYPE.ENUM_MAX as read at construction, so the array length follows
	/// that type's table at that moment.
	/// </summary>
	public class SHOP_SALE_TYPE_DATA : BASE_VARIABLE
	{
		public SHOP_SALE_TYPE_DATA() : base()
		{
			DATA = new decimal[(int)SHOP_SALE_TYPE.ENUM_MAX];
			
		}
	}
	
}
