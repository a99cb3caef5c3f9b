/*
 * Wraps an int with the named values NONE 0, OFF 1 and ON 2 in a struct that converts implicitly
 * to and from int and between numbers and names. ON and OFF here are the reverse of MAP_USE, so
 * passing the raw int between the two types swaps their meaning. Static tables back parsing,
 * printing and enumeration: a name dictionary, a value-indexed name list and a value array.
 * Initialize replaces them together.
 */
using System.Xml;
using System.Xml.Schema;
using System.Linq;
using System.Xml.Serialization;
using System;
namespace TypeDefine
{
	#region 列挙型
	/// <summary>
	/// A default instance is NONE, and any int may be stored.
	/// </summary>
	[System.SerializableAttribute()]
	public struct TUTORIAL_SIKP_INSERT_INDEX : IXmlSerializable
	{
		#region 変数
		/// <summary>
		/// 値
		/// </summary>
		public int m_value;

		#region 定義
		public const int NONE = 0;
	/// <summary> OFF</summary>
		public const int OFF = 1;
	/// <summary> ON</summary>
		public const int ON = 2;
		#endregion
		#endregion

		#region コンストラクタ
		private TUTORIAL_SIKP_INSERT_INDEX( int value )
		{
			m_value = value;
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// It is 3 by default, and it throws KeyNotFoundException once Initialize installs a list
		/// without "ENUM_MAX".
		/// </summary>
		public static int ENUM_MAX { get { return (int)ms_nameDictionary["ENUM_MAX"]; } }
		#endregion
		#region static メソッド
		#region static メソッド - MTableIndexSetup前の初期化用関数 -
		/// <summary>
		/// Each index becomes a value. Null entries are skipped, and a duplicate name throws in Add
		/// before the old tables are replaced.
		/// </summary>
		public static void Initialize( string[] nameList )
		{
			var dic = new System.Collections.Generic.Dictionary<string,int>();
			for( int i=0; i<nameList.Length; ++i )
			{
				if( nameList[i] == null ) { continue; }
				dic.Add( nameList[i], i );
			}
			ms_nameList = nameList;
			ms_nameDictionary = dic;
			// Rebuilt from the dictionary, so it holds the ENUM_MAX entry too, in the dictionary's
			// enumeration order.
			ms_enumList = ms_nameDictionary.Select( x => (TUTORIAL_SIKP_INSERT_INDEX)x.Value ).ToArray();
		}
		#endregion
		#region static メソッド - キーの取得 -
		/// <summary>
		/// The defaults give 0, 1, 2 and 3.
		/// </summary>
		public static int[] GetKeys()
		{
			var list = new System.Collections.Generic.List<int>();
			for( int i=0; i<ms_nameList.Length; ++i )
			{
				if( ms_nameList[i] == null ) { continue; }
				list.Add( i );
			}
			return list.ToArray();
		}
		#endregion
		#region static メソッド - String型の値の取得 -
		/// <summary>
		/// The defaults give "NONE", "OFF", "ON" and "ENUM_MAX".
		/// </summary>
		public static string[] GetStringValues()
		{
			return ms_enumList.Select( x => x.ToString() ).ToArray();
		}
		#endregion
		#region static メソッド - 値の取得 -
		public static TUTORIAL_SIKP_INSERT_INDEX[] GetValues()
		{
			return ms_enumList;
		}
		#endregion
		#region static メソッド - 文字列から値を取得 -
		/// <summary>
		/// "ON" gives 2 and "OFF" gives 1. An unknown name returns false with NONE, and a null
		/// value throws in ContainsKey.
		/// </summary>
		public static bool TryParse( string value, out TUTORIAL_SIKP_INSERT_INDEX result )
		{
			if( ms_nameDictionary.ContainsKey( value ) == false ) { result=NONE; return false; }
			result = ms_nameDictionary[ value ];
			return true;
		}
		#endregion
		#region static メソッド - 型変換 -
		/// <summary>
		/// Unchecked: any int becomes a value, named or not.
		/// </summary>
		public static implicit operator TUTORIAL_SIKP_INSERT_INDEX( int value )
		{
			return new TUTORIAL_SIKP_INSERT_INDEX(value);
		}

		public static implicit operator int( TUTORIAL_SIKP_INSERT_INDEX value )
		{
			return value.m_value;
		}
		#endregion
		#endregion
		#region メソッド
		#region メソッド - 代入 -
		public void FastSet( int value )
		{
			m_value = value;
		}
		#endregion
		#region メソッド - == -
		/// <summary>
		/// An int on either side converts first, so x == 2 is true for ON.
		/// </summary>
		public static bool operator ==(TUTORIAL_SIKP_INSERT_INDEX obj1, TUTORIAL_SIKP_INSERT_INDEX obj2)
		{
			return obj1.m_value == obj2.m_value;
		}
		#endregion
		#region メソッド - != -
		public static bool operator !=(TUTORIAL_SIKP_INSERT_INDEX obj1, TUTORIAL_SIKP_INSERT_INDEX obj2)
		{
			return !(obj1.m_value == obj2.m_value);
		}
		#endregion
		#region メソッド - Equals -
		/// <summary>
		/// Requires exactly the same type, so a boxed 2 does not equal ON.
		/// </summary>
		public override bool Equals(object obj)
		{
			if( obj == null || this.GetType() != obj.GetType() )
			{
				return false;
			}
			var t = (TUTORIAL_SIKP_INSERT_INDEX)obj;
			return m_value == t.m_value;
		}
		#endregion
		#region メソッド - GetHashCode -
		public override int GetHashCode()
		{
			return m_value;
		}
		#endregion
		#region メソッド - ToString -
		public override string ToString()
		{
			// A negative value, or one past the end of the list or on a null gap, prints as its number.
			if( m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[ m_value ] == null ) { return m_value.ToString(); }
			return ms_nameList[ m_value ];
		}
		#endregion
		#region メソッド - XML書き込み -
		/// <summary>
		/// ON is written as "2".
		/// </summary>
		public void WriteXml( XmlWriter writer )
		{
			writer.WriteString( m_value.ToString() );
		}
		#endregion
		#region メソッド - XML読み込み -
		/// <summary>
		/// "ON" and "2" both read as 2; text that is neither makes Convert.ToInt32 throw. The last
		/// Read moves past the element's end tag.
		/// </summary>
		public void ReadXml( XmlReader reader )
		{
			var str = reader.ReadString();
			if( ms_nameDictionary.ContainsKey( str ) )
			{
				// String Only
				this.m_value = ms_nameDictionary[ str ];
			}
			else
			{
				// Int Only
				this.m_value = System.Convert.ToInt32(str);
			}
			reader.Read();
		}
		#endregion
		#region メソッド - XML型の獲得 -
		public XmlSchema GetSchema()
		{
			return null;
		}
		#endregion
		#endregion
		#region メンバ変数
		#region メンバ変数 - 変換用Dictionary -
		static System.Collections.Generic.Dictionary<string,int> ms_nameDictionary = new System.Collections.Generic.Dictionary<string,int>()
		{
			{ "NONE", 0 },
			{ "OFF", 1 },
			{ "ON", 2 },
			{ "ENUM_MAX", 3 },
		};
		#endregion
		#region メンバ変数 - 変換用TUTORIAL_SIKP_INSERT_INDEX配列 -
		static TUTORIAL_SIKP_INSERT_INDEX[] ms_enumList = new TUTORIAL_SIKP_INSERT_INDEX[]
		{
			NONE,
			OFF,
			ON,
			3,
		};
		#endregion
		#region メンバ変数 - 変換用文字列配列 -
		static string[] ms_nameList = new string[]
		{
			"NONE",
			"OFF",
			"ON",
			"ENUM_MAX",
		};
		#endregion
		#endregion
	}
	#endregion
}
