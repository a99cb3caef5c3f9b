/*
 * Wraps an int with the named values NONE 0, ON 1 and OFF 2 in a struct that converts implicitly
 * to and from int and between numbers and names. The dictionary answers TryParse, ReadXml and
 * ENUM_MAX, the value-indexed name array answers ToString and GetKeys, and the value array answers
 * GetValues; Initialize rebuilds all three from one list. Writing XML produces the number, and
 * reading accepts either the number or the name.
 */
using System.Xml;
using System.Xml.Schema;
using System.Linq;
using System.Xml.Serialization;
using System;
namespace TypeDefine
{
	#region マップ使用状況
	/// <summary>
	/// A default instance is NONE, and no check keeps the value within 0 to 3.
	/// </summary>
	[System.SerializableAttribute()]
	public struct MAP_USE : IXmlSerializable
	{
		#region 変数
		/// <summary>
		/// 値
		/// </summary>
		public int m_value;

		#region 定義
		public const int NONE = 0;
	/// <summary> 使用</summary>
		public const int ON = 1;
	/// <summary> 未使用</summary>
		public const int OFF = 2;
		#endregion
		#endregion

		#region コンストラクタ
		private MAP_USE( int value )
		{
			m_value = value;
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// It is 3 with the defaults; it is read on each call, so it follows Initialize.
		/// </summary>
		public static int ENUM_MAX { get { return (int)ms_nameDictionary["ENUM_MAX"]; } }
		#endregion
		#region static メソッド
		#region static メソッド - MTableIndexSetup前の初期化用関数 -
		/// <summary>
		/// Each index becomes a value. Passing {"NONE", "ON", "OFF", "ENUM_MAX"} reproduces the
		/// defaults, and a name listed twice throws before any assignment.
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
			ms_enumList = ms_nameDictionary.Select( x => (MAP_USE)x.Value ).ToArray();
		}
		#endregion
		#region static メソッド - キーの取得 -
		/// <summary>
		/// Returns every index that has a name, which is 0 to 3 by default.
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
		public static string[] GetStringValues()
		{
			return ms_enumList.Select( x => x.ToString() ).ToArray();
		}
		#endregion
		#region static メソッド - 値の取得 -
		public static MAP_USE[] GetValues()
		{
			return ms_enumList;
		}
		#endregion
		#region static メソッド - 文字列から値を取得 -
		/// <summary>
		/// Case-sensitive: "OFF" gives 2, while "Off" returns false with NONE.
		/// </summary>
		public static bool TryParse( string value, out MAP_USE result )
		{
			if( ms_nameDictionary.ContainsKey( value ) == false ) { result=NONE; return false; }
			result = ms_nameDictionary[ value ];
			return true;
		}
		#endregion
		#region static メソッド - 型変換 -
		/// <summary>
		/// There is no range check: MAP_USE u = 7 stores 7, which ToString prints as "7".
		/// </summary>
		public static implicit operator MAP_USE( int value )
		{
			return new MAP_USE(value);
		}

		public static implicit operator int( MAP_USE value )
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
		public static bool operator ==(MAP_USE obj1, MAP_USE obj2)
		{
			return obj1.m_value == obj2.m_value;
		}
		#endregion
		#region メソッド - != -
		public static bool operator !=(MAP_USE obj1, MAP_USE obj2)
		{
			return !(obj1.m_value == obj2.m_value);
		}
		#endregion
		#region メソッド - Equals -
		/// <summary>
		/// The type must match exactly, so a boxed int holding the same number is unequal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if( obj == null || this.GetType() != obj.GetType() )
			{
				return false;
			}
			var t = (MAP_USE)obj;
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
			// 3 gives "ENUM_MAX", because that name is in the list.
			if( m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[ m_value ] == null ) { return m_value.ToString(); }
			return ms_nameList[ m_value ];
		}
		#endregion
		#region メソッド - XML書き込み -
		/// <summary>
		/// ON becomes "1"; names are only read, never written.
		/// </summary>
		public void WriteXml( XmlWriter writer )
		{
			writer.WriteString( m_value.ToString() );
		}
		#endregion
		#region メソッド - XML読み込み -
		/// <summary>
		/// "ON" and "1" both set 1. Any other text must parse as an int, or Convert.ToInt32 throws.
		/// Read then steps past the element's end tag.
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
			{ "ON", 1 },
			{ "OFF", 2 },
			{ "ENUM_MAX", 3 },
		};
		#endregion
		#region メンバ変数 - 変換用MAP_USE配列 -
		static MAP_USE[] ms_enumList = new MAP_USE[]
		{
			NONE,
			ON,
			OFF,
			3,
		};
		#endregion
		#region メンバ変数 - 変換用文字列配列 -
		static string[] ms_nameList = new string[]
		{
			"NONE",
			"ON",
			"OFF",
			"ENUM_MAX",
		};
		#endregion
		#endregion
	}
	#endregion
}
