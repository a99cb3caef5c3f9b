/*****************************************************************************************************
 * アイコンの種類です。
 *****************************************************************************************************/
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace TypeDefine 
{
	/// <summary>
	/// Holds an icon kind as a plain int in m_value. The codes 0 to 2 are contiguous, so every
	/// index of the name array up to ENUM_MAX at 3 carries a name.
	/// </summary>
	[Serializable]
	public struct ICON_TYPE : IXmlSerializable
	{
		private ICON_TYPE( int value ) { m_value = value; }
		public const int NONE = 0;
		public const int CLAN = 1;
		public const int PROFILE = 2;
		public int m_value;
		
		static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>() {
			{"NONE", 0},
			{"CLAN", 1},
			{"PROFILE", 2},
			{"ENUM_MAX", 3},
		};
		
		public static int ENUM_MAX{get { return ms_nameDictionary["ENUM_MAX"]; }}
		
		/// <summary>
		/// Includes ENUM_MAX (3), so GetValues returns four entries and GetStringValues ends with
		/// "ENUM_MAX".
		/// </summary>
		static ICON_TYPE[] ms_enumList = new ICON_TYPE[] {
			(ICON_TYPE)0,
			(ICON_TYPE)1,
			(ICON_TYPE)2,
			(ICON_TYPE)3,
		};
		
		static string[] ms_nameList = new string[] {
			"NONE",
			"CLAN",
			"PROFILE",
			"ENUM_MAX",
		};
		
		/// <summary>
		/// Swaps in a new name list whose positions become the codes. A null entry leaves that code
		/// unnamed, so ToString prints it as digits. Each table is reassigned only after the new
		/// dictionary has been fully built.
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
			ms_enumList = ms_nameDictionary.Select(x => (ICON_TYPE)x.Value).ToArray();
		}
		
		// キーのリストを取得します。
		public static int[] GetKeys()
		{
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
		public static ICON_TYPE[] GetValues()
		{
			return ms_enumList;
		}
		
		public static bool TryParse( string value, out ICON_TYPE result )
		{
			// Only names parse: "CLAN" gives 1, while "1" or an unknown name returns false with
			// NONE.
			if (ms_nameDictionary.ContainsKey(value) == false) {
				result = (ICON_TYPE)0;
				return false;
			}

			result = (ICON_TYPE)ms_nameDictionary[value];
			return true;
		}
		
		// int から ICON_TYPE への暗黙的な変換演算子
		public static implicit operator ICON_TYPE( int value ) { return new ICON_TYPE( value ); }

		// ICON_TYPE から int への暗黙的な変換演算子
		public static implicit operator int( ICON_TYPE value ) { return value.m_value; }

		/// <summary>
		/// 値を設定するための internal メソッドです。
		/// </summary>
		public void	FastSet( int value ) { m_value = value; }

		/// <summary>
		/// These compare codes only, so two ICON_TYPE values built from the same int are always
		/// equal.
		/// </summary>
		public static bool operator ==(ICON_TYPE obj1, ICON_TYPE obj2) { return obj1.m_value == obj2.m_value; }
		public static bool operator !=(ICON_TYPE obj1, ICON_TYPE obj2) { return obj1.m_value != obj2.m_value; }
		public override bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType())
				return false;
			return m_value == ((ICON_TYPE)obj).m_value;
		}
		/// <summary>
		/// Returns the code itself, so values hash the same way they compare.
		/// </summary>
		public override int GetHashCode() {  return m_value;  }
		/// <summary>
		/// Negative values and values past the list print as digits.
		/// </summary>
		public override string ToString() { return (m_value >= 0 && ms_nameList.Length > m_value && ms_nameList[m_value] != null ) ?  ms_nameList[m_value] : m_value.ToString(); }
		
		public void	WriteXml(XmlWriter writer)
		{
			// Stores PROFILE as "2". The numeric form still reads back after Initialize renames
			// codes, because ReadXml falls back to parsing an integer.
			writer.WriteString( m_value.ToString() );
		}
		
		public void	ReadXml( XmlReader reader )
		{
			string value = reader.ReadString();
			// Name lookup comes first, then Convert.ToInt32, so "PROFILE" and "2" both read as 2.
			if (ms_nameDictionary.ContainsKey( value ))
				m_value = ms_nameDictionary[value];
			else
				m_value = Convert.ToInt32( value );
			reader.Read();		
		}

		public System.Xml.Schema.XmlSchema GetSchema(){ return null; }
	}
}
