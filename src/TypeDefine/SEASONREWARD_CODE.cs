/*****************************************************************************************************
 * リワードの状態
 *****************************************************************************************************/
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace TypeDefine 
{
    public class SEASONREWARD_CODE_DATA : BASE_VARIABLE
    {
        public SEASONREWARD_CODE_DATA()
        {
            // Keeps one decimal per reward code. ENUM_MAX is 2 with the built-in tables, so DATA
            // has slots 0 (NONE) and 1 (SEASON_DEFALT_REWARD).
            DATA = new decimal[SEASONREWARD_CODE.ENUM_MAX];
        }
    }

	/// <summary>
	/// Wraps a reward state as an int. Only 0 and 1 are named, but the implicit conversion from int
	/// stores any value, and ToString prints unnamed values as digits.
	/// </summary>
	[Serializable]
	public struct SEASONREWARD_CODE : IXmlSerializable
	{
		private SEASONREWARD_CODE( int value ) { m_value = value; }
		public const int NONE = 0;
		public const int SEASON_DEFALT_REWARD = 1;
		public int m_value;
		
		/// <summary>
		/// ENUM_MAX maps to 2, one past the last real code; the ENUM_MAX property reads it from
		/// here on every call, so it follows Initialize.
		/// </summary>
		static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>() {
			{"NONE", 0},
			{"SEASON_DEFALT_REWARD", 1},
			{"ENUM_MAX", 2},
		};
		
		public static int ENUM_MAX{get { return ms_nameDictionary["ENUM_MAX"]; }}
		
		static SEASONREWARD_CODE[] ms_enumList = new SEASONREWARD_CODE[] {
			(SEASONREWARD_CODE)0,
			(SEASONREWARD_CODE)1,
			(SEASONREWARD_CODE)2,
		};
		
		static string[] ms_nameList = new string[] {
			"NONE",
			"SEASON_DEFALT_REWARD",
			"ENUM_MAX",
		};
		
		public static void Initialize( string[] nameList )
		{
			Dictionary<string, int> dic = new Dictionary<string, int>();
			// A list index becomes the code, so {"NONE", "SEASON_DEFALT_REWARD", "ENUM_MAX"}
			// rebuilds the defaults. A repeated name throws ArgumentException from Dictionary.Add
			// and leaves the old tables in place.
			for (int i = 0; i < nameList.Length; i ++) {
				if (nameList[i] != null)
					dic.Add(nameList[i], i);
			}
			ms_nameList = nameList;
			ms_nameDictionary = dic;
			ms_enumList = ms_nameDictionary.Select(x => (SEASONREWARD_CODE)x.Value).ToArray();
		}
		
		// キーのリストを取得します。
		public static int[] GetKeys()
		{
			List<int> list = new List<int>();
			// Null entries are skipped, so with the defaults the keys are 0, 1 and 2.
			for (int i = 0; i < ms_nameList.Length; i ++){
				if (ms_nameList[i] != null)
					list.Add(i);
			}
			return list.ToArray();
		}
		
		// 文字列のリストを取得します。
		public static string[] GetStringValues()
		{
			// Maps each listed value through ToString, giving "NONE", "SEASON_DEFALT_REWARD" and
			// "ENUM_MAX" by default.
			return ms_enumList.Select(x => x.ToString()).ToArray();
		}
		
		// 列挙型のリストを取得します。
		public static SEASONREWARD_CODE[] GetValues()
		{
			// Hands out the shared static array, so writing into the result changes what later
			// callers see.
			return ms_enumList;
		}
		
		public static bool TryParse( string value, out SEASONREWARD_CODE result )
		{
			// On a miss, result is NONE and the method returns false; a null value throws
			// ArgumentNullException from ContainsKey.
			if (ms_nameDictionary.ContainsKey(value) == false) {
				result = (SEASONREWARD_CODE)0;
				return false;
			}

			result = (SEASONREWARD_CODE)ms_nameDictionary[value];
			return true;
		}
		
		// int から SEASONREWARD_CODE への暗黙的な変換演算子
		public static implicit operator SEASONREWARD_CODE( int value ) { return new SEASONREWARD_CODE( value ); }

		// SEASONREWARD_CODE から int への暗黙的な変換演算子
		public static implicit operator int( SEASONREWARD_CODE value ) { return value.m_value; }

		/// <summary>
		/// 値を設定するための internal メソッドです。
		/// </summary>
		public void	FastSet( int value ) { m_value = value; }

		public static bool operator ==(SEASONREWARD_CODE obj1, SEASONREWARD_CODE obj2) { return obj1.m_value == obj2.m_value; }
		public static bool operator !=(SEASONREWARD_CODE obj1, SEASONREWARD_CODE obj2) { return obj1.m_value != obj2.m_value; }
		public override bool Equals(object obj)
		{
			// A boxed value of any other type, an int included, compares unequal.
			if (obj == null || GetType() != obj.GetType())
				return false;
			return m_value == ((SEASONREWARD_CODE)obj).m_value;
		}
		public override int GetHashCode() {  return m_value;  }
		/// <summary>
		/// Negative values and values past the list print as digits.
		/// </summary>
		public override string ToString() { return (m_value >= 0 && ms_nameList.Length > m_value && ms_nameList[m_value] != null ) ?  ms_nameList[m_value] : m_value.ToString(); }
		
		public void	WriteXml(XmlWriter writer)
		{
			writer.WriteString( m_value.ToString() );
		}
		
		public void	ReadXml( XmlReader reader )
		{
			string value = reader.ReadString();
			if (ms_nameDictionary.ContainsKey( value ))
				m_value = ms_nameDictionary[value];
			else
				m_value = Convert.ToInt32( value );
			// Steps past the end tag so the next sibling can be read.
			reader.Read();		
		}

		public System.Xml.Schema.XmlSchema GetSchema(){ return null; }
	}
}
