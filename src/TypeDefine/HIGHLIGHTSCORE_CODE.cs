/*****************************************************************************************************
 * ハイライトスコア属性タイプです。
 *****************************************************************************************************/
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace TypeDefine 
{
    public class HIGHLIGHTSCORE_CODE_DATA : BASE_VARIABLE
    {
        public HIGHLIGHTSCORE_CODE_DATA()
        {
            // Sizes DATA from HIGHLIGHTSCORE_CODE.ENUM_MAX, which is 45 with the built-in tables.
            // Indices then run 0 to 44, so every named code from KILL at 1 up to
            // TFM_FLAG_THOCH_DOWN at 44 has a slot, even where the numbering has gaps.
            DATA = new decimal[HIGHLIGHTSCORE_CODE.ENUM_MAX];
        }
    }

	/// <summary>
	/// Acts as an enum whose codes have gaps: m_value holds the code, three static tables supply
	/// the names, and the implicit conversions let any int be stored, whether it has a name or not.
	/// </summary>
	[Serializable]
	public struct HIGHLIGHTSCORE_CODE : IXmlSerializable
	{
		private HIGHLIGHTSCORE_CODE( int value ) { m_value = value; }
		public const int NONE = 0;
		public const int KILL = 1;
		public const int HEAL = 2;
		public const int RESURRECTION = 4;
		public const int DEBUFF = 5;
		public const int CONTROL_AREA_BONUS = 7;
		public const int HIGHLIGHT_SCORE = 17;
		public const int HIGHLIGHT_BEFOR = 18;
		public const int HIGHLIGHT_AFTER = 19;
		public const int HEAD_SHOT_KILL = 24;
		public const int FIRST_BLOOD = 25;
		public const int OBJECT_KILL = 26;
		public const int USE_GEAR = 28;
		public const int MAP_OBJECT_HILL = 29;
		public const int MAP_OBJECT_GET = 30;
		public const int TFM_FLAG_ENEMY_KILL = 38;
		public const int TFM_FLAG_ENEMY_DEBUFF = 39;
		public const int KILL_COMBO = 40;
		public const int ASSIST_SCORE_HP1_PERCENT = 41;
		public const int TDM_KILL_COMBO = 42;
		public const int TFM_FLAG_CARRIE_BONUS = 43;
		public const int TFM_FLAG_THOCH_DOWN = 44;
		public int m_value;
		
		/// <summary>
		/// Maps each name to its code, ENUM_MAX included; the ENUM_MAX property, TryParse and
		/// ReadXml all look names up here, and Initialize replaces the whole map.
		/// </summary>
		static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>() {
			{"NONE", 0},
			{"KILL", 1},
			{"HEAL", 2},
			{"RESURRECTION", 4},
			{"DEBUFF", 5},
			{"CONTROL_AREA_BONUS", 7},
			{"HIGHLIGHT_SCORE", 17},
			{"HIGHLIGHT_BEFOR", 18},
			{"HIGHLIGHT_AFTER", 19},
			{"HEAD_SHOT_KILL", 24},
			{"FIRST_BLOOD", 25},
			{"OBJECT_KILL", 26},
			{"USE_GEAR", 28},
			{"MAP_OBJECT_HILL", 29},
			{"MAP_OBJECT_GET", 30},
			{"TFM_FLAG_ENEMY_KILL", 38},
			{"TFM_FLAG_ENEMY_DEBUFF", 39},
			{"KILL_COMBO", 40},
			{"ASSIST_SCORE_HP1_PERCENT", 41},
			{"TDM_KILL_COMBO", 42},
			{"TFM_FLAG_CARRIE_BONUS", 43},
			{"TFM_FLAG_THOCH_DOWN", 44},
			{"ENUM_MAX", 45},
		};
		
		public static int ENUM_MAX{get { return ms_nameDictionary["ENUM_MAX"]; }}
		
		/// <summary>
		/// Holds the 23 named codes in ascending order and ends with the ENUM_MAX value 45, so
		/// GetValues and GetStringValues return that entry as well.
		/// </summary>
		static HIGHLIGHTSCORE_CODE[] ms_enumList = new HIGHLIGHTSCORE_CODE[] {
			(HIGHLIGHTSCORE_CODE)0,
			(HIGHLIGHTSCORE_CODE)1,
			(HIGHLIGHTSCORE_CODE)2,
			(HIGHLIGHTSCORE_CODE)4,
			(HIGHLIGHTSCORE_CODE)5,
			(HIGHLIGHTSCORE_CODE)7,
			(HIGHLIGHTSCORE_CODE)17,
			(HIGHLIGHTSCORE_CODE)18,
			(HIGHLIGHTSCORE_CODE)19,
			(HIGHLIGHTSCORE_CODE)24,
			(HIGHLIGHTSCORE_CODE)25,
			(HIGHLIGHTSCORE_CODE)26,
			(HIGHLIGHTSCORE_CODE)28,
			(HIGHLIGHTSCORE_CODE)29,
			(HIGHLIGHTSCORE_CODE)30,
			(HIGHLIGHTSCORE_CODE)38,
			(HIGHLIGHTSCORE_CODE)39,
			(HIGHLIGHTSCORE_CODE)40,
			(HIGHLIGHTSCORE_CODE)41,
			(HIGHLIGHTSCORE_CODE)42,
			(HIGHLIGHTSCORE_CODE)43,
			(HIGHLIGHTSCORE_CODE)44,
			(HIGHLIGHTSCORE_CODE)45,
		};
		
		/// <summary>
		/// Indexed by code value, so the name for code 24 sits at index 24. Null fills unused codes
		/// such as 3 and 20 to 23, and index 45 holds ENUM_MAX.
		/// </summary>
		static string[] ms_nameList = new string[] {
			"NONE",
			"KILL",
			"HEAL",
			null,
			"RESURRECTION",
			"DEBUFF",
			null,
			"CONTROL_AREA_BONUS",
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			"HIGHLIGHT_SCORE",
			"HIGHLIGHT_BEFOR",
			"HIGHLIGHT_AFTER",
			null,
			null,
			null,
			null,
			"HEAD_SHOT_KILL",
			"FIRST_BLOOD",
			"OBJECT_KILL",
			null,
			"USE_GEAR",
			"MAP_OBJECT_HILL",
			"MAP_OBJECT_GET",
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			"TFM_FLAG_ENEMY_KILL",
			"TFM_FLAG_ENEMY_DEBUFF",
			"KILL_COMBO",
			"ASSIST_SCORE_HP1_PERCENT",
			"TDM_KILL_COMBO",
			"TFM_FLAG_CARRIE_BONUS",
			"TFM_FLAG_THOCH_DOWN",
			"ENUM_MAX",
		};
		
		/// <summary>
		/// Rebuilds all three tables from a list whose index is the code: {"A", null, "B"} gives A
		/// = 0 and B = 2. A duplicate name makes Dictionary.Add throw before any table is assigned.
		/// If the list has no "ENUM_MAX" entry, the ENUM_MAX property throws KeyNotFoundException
		/// afterwards.
		/// </summary>
		public static void Initialize( string[] nameList )
		{
			Dictionary<string, int> dic = new Dictionary<string, int>();
			for (int i = 0; i < nameList.Length; i ++) {
				if (nameList[i] != null)
					dic.Add(nameList[i], i);
			}
			ms_nameList = nameList;
			ms_nameDictionary = dic;
			// The value list is built from the dictionary's entries, not from the array, so null
			// slots add nothing.
			ms_enumList = ms_nameDictionary.Select(x => (HIGHLIGHTSCORE_CODE)x.Value).ToArray();
		}
		
		// キーのリストを取得します。
		public static int[] GetKeys()
		{
			// Scans the name array rather than the dictionary and returns every index that has a
			// name; the defaults yield 0, 1, 2, 4 … 44, 45.
			List<int> list = new List<int>();
			for (int i = 0; i < ms_nameList.Length; i ++){
				if (ms_nameList[i] != null)
					list.Add(i);
			}
			return list.ToArray();
		}
		
		// 文字列のリストを取得します。
		public static string[] GetStringValues()
		{
			return ms_enumList.Select(x => x.ToString()).ToArray();
		}
		
		// 列挙型のリストを取得します。
		public static HIGHLIGHTSCORE_CODE[] GetValues()
		{
			return ms_enumList;
		}
		
		public static bool TryParse( string value, out HIGHLIGHTSCORE_CODE result )
		{
			// Matching is exact and case-sensitive under the default comparer, so "kill" and digit
			// strings such as "1" fail, setting result to 0 (NONE). A null value throws from
			// ContainsKey.
			if (ms_nameDictionary.ContainsKey(value) == false) {
				result = (HIGHLIGHTSCORE_CODE)0;
				return false;
			}

			result = (HIGHLIGHTSCORE_CODE)ms_nameDictionary[value];
			return true;
		}
		
		// int から HIGHLIGHTSCORE_CODE への暗黙的な変換演算子
		public static implicit operator HIGHLIGHTSCORE_CODE( int value ) { return new HIGHLIGHTSCORE_CODE( value ); }

		// HIGHLIGHTSCORE_CODE から int への暗黙的な変換演算子
		public static implicit operator int( HIGHLIGHTSCORE_CODE value ) { return value.m_value; }

		/// <summary>
		/// 値を設定するための internal メソッドです。
		/// </summary>
		public void	FastSet( int value ) { m_value = value; }

		/// <summary>
		/// Equality and the hash use only m_value, so a value made from the int 1 equals KILL no
		/// matter which name table is loaded.
		/// </summary>
		public static bool operator ==(HIGHLIGHTSCORE_CODE obj1, HIGHLIGHTSCORE_CODE obj2) { return obj1.m_value == obj2.m_value; }
		public static bool operator !=(HIGHLIGHTSCORE_CODE obj1, HIGHLIGHTSCORE_CODE obj2) { return obj1.m_value != obj2.m_value; }
		public override bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType())
				return false;
			return m_value == ((HIGHLIGHTSCORE_CODE)obj).m_value;
		}
		public override int GetHashCode() {  return m_value;  }
		/// <summary>
		/// Codes with no name, such as 3, and negative codes print as digits.
		/// </summary>
		public override string ToString() { return (m_value >= 0 && ms_nameList.Length > m_value && ms_nameList[m_value] != null ) ?  ms_nameList[m_value] : m_value.ToString(); }
		
		public void	WriteXml(XmlWriter writer)
		{
			// Writes the number, not the name, so KILL is stored as "1"; ReadXml accepts either
			// form.
			writer.WriteString( m_value.ToString() );
		}
		
		public void	ReadXml( XmlReader reader )
		{
			string value = reader.ReadString();
			// A known name wins; otherwise the text is parsed as an integer. "HEAD_SHOT_KILL" and
			// "24" both give 24, and text that is neither throws FormatException.
			if (ms_nameDictionary.ContainsKey( value ))
				m_value = ms_nameDictionary[value];
			else
				m_value = Convert.ToInt32( value );
			// Moves past the end tag where ReadString stopped, so the serializer resumes at the
			// next node.
			reader.Read();		
		}

		public System.Xml.Schema.XmlSchema GetSchema(){ return null; }
	}
}
