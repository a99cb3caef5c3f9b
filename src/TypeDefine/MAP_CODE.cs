/*
 * Wraps an int map number in a struct that converts implicitly to and from int and translates
 * between numbers and names. Three static tables back the lookups: a name-to-value dictionary for
 * TryParse, ReadXml and ENUM_MAX, a value-indexed name array with null gaps for ToString and
 * GetKeys, and an array of defined values for GetValues. Initialize replaces all three from one
 * list, and the int constants do not change with it.
 */
using System.Xml;
using System.Xml.Schema;
using System.Linq;
using System.Xml.Serialization;
using System;
namespace TypeDefine
{
	#region マップコード
	/// <summary>
	/// The default instance holds 0, which is NONE; any int can be stored, named or not.
	/// </summary>
	[System.SerializableAttribute()]
	public struct MAP_CODE : IXmlSerializable
	{
		#region 変数
		/// <summary>
		/// 値
		/// </summary>
		public int m_value;

		#region 定義
		/// <summary>
		/// Plain ints, so they can serve as switch labels; 4, 6 to 8 and 18 have no name.
		/// </summary>
		public const int NONE = 0;
	///<summary> パルコ</summary>
		public const int PARCO = 1;
	/// <summary> 御門台</summary>
		public const int GOMBAK = 2;
	/// <summary> ステージテスト</summary>
		public const int STAGE_TEST = 3;
		public const int PARCO2 = 5;
		public const int ROOF_TOP = 9;
	/// <summary> ロスト・テンプル</summary>
		public const int LOST_TEMPLE = 10;
	/// <summary> パルコステージ(TFM用)</summary>
		public const int PARCO_TFM = 11;
	/// <summary> 御門台ステージ(TFM用)</summary>
		public const int GOMBAK_TFM = 12;
	/// <summary> 御門台ステージ(訓練場)</summary>
		public const int GOMBAK_TRAINNING = 13;
	/// <summary> 鎧塚街(Add on stage)</summary>
		public const int PARCO_AOS = 14;
	/// <summary> 南条通り(怪魔士狩りの壁マップ)</summary>
		public const int SAGO_STREET = 15;
	/// <summary> 油処理施設(油溜りマップ)</summary>
		public const int OIL_STATION = 16;
	/// <summary> パルコステージ(TDM GEAR用)</summary>
		public const int PARCO_TDM_GEAR = 17;
	/// <summary> 御門台ステージ(TDM GEAR用)</summary>
		public const int GOMBAK_TDM_GEAR = 19;
	/// <summary> 御門台(殲滅戦)</summary>
		public const int GOMBAK_ANNIHILATION = 20;
	/// <summary> 油処理施設(TDM GEAR用)</summary>
		public const int OIL_STATION_TDM_GEAR = 21;
		#endregion
		#endregion

		#region コンストラクタ
		private MAP_CODE( int value )
		{
			m_value = value;
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// Looked up on each call, so it follows Initialize and throws if the new list lacks
		/// "ENUM_MAX"; it is 22 by default.
		/// </summary>
		public static int ENUM_MAX { get { return (int)ms_nameDictionary["ENUM_MAX"]; } }
		#endregion
		#region static メソッド
		#region static メソッド - MTableIndexSetup前の初期化用関数 -
		/// <summary>
		/// Each name's array index becomes its value: {"NONE", null, "X", "ENUM_MAX"} gives X = 2
		/// and ENUM_MAX = 3. A repeated name makes Dictionary.Add throw before any table is
		/// assigned, so the old tables stay in place.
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
			// Includes the ENUM_MAX entry and follows the dictionary's enumeration order.
			ms_enumList = ms_nameDictionary.Select( x => (MAP_CODE)x.Value ).ToArray();
		}
		#endregion
		#region static メソッド - キーの取得 -
		/// <summary>
		/// The defaults give 18 numbers: 0 to 3, 5, 9 to 17 and 19 to 22.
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
		/// <summary>
		/// Returns the stored array, not a copy.
		/// </summary>
		public static MAP_CODE[] GetValues()
		{
			return ms_enumList;
		}
		#endregion
		#region static メソッド - 文字列から値を取得 -
		/// <summary>
		/// Case-sensitive name match: "PARCO" gives 1, while "parco" or "1" return false with NONE.
		/// A null value makes ContainsKey throw.
		/// </summary>
		public static bool TryParse( string value, out MAP_CODE result )
		{
			if( ms_nameDictionary.ContainsKey( value ) == false ) { result=NONE; return false; }
			result = ms_nameDictionary[ value ];
			return true;
		}
		#endregion
		#region static メソッド - 型変換 -
		public static implicit operator MAP_CODE( int value )
		{
			return new MAP_CODE(value);
		}

		public static implicit operator int( MAP_CODE value )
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
		public static bool operator ==(MAP_CODE obj1, MAP_CODE obj2)
		{
			return obj1.m_value == obj2.m_value;
		}
		#endregion
		#region メソッド - != -
		public static bool operator !=(MAP_CODE obj1, MAP_CODE obj2)
		{
			return !(obj1.m_value == obj2.m_value);
		}
		#endregion
		#region メソッド - Equals -
		/// <summary>
		/// Equals((object)1) is false even when m_value is 1, because the types differ, although ==
		/// 1 is true through the implicit conversion.
		/// </summary>
		public override bool Equals(object obj)
		{
			if( obj == null || this.GetType() != obj.GetType() )
			{
				return false;
			}
			var t = (MAP_CODE)obj;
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
		/// <summary>
		/// For example, 5 gives "PARCO2", 4 gives "4" because its slot is null, and 22 gives
		/// "ENUM_MAX".
		/// </summary>
		public override string ToString()
		{
			if( m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[ m_value ] == null ) { return m_value.ToString(); }
			return ms_nameList[ m_value ];
		}
		#endregion
		#region メソッド - XML書き込み -
		public void WriteXml( XmlWriter writer )
		{
			writer.WriteString( m_value.ToString() );
		}
		#endregion
		#region メソッド - XML読み込み -
		/// <summary>
		/// Names are tried first, so "PARCO" and "1" both read as 1; any other text goes to
		/// Convert.ToInt32, which throws if it is not a number. The final Read moves past the
		/// element's end tag.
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
		/// <summary>
		/// Must agree with ms_nameList, so that ms_nameList[value] equals each key.
		/// </summary>
		static System.Collections.Generic.Dictionary<string,int> ms_nameDictionary = new System.Collections.Generic.Dictionary<string,int>()
		{
			{ "NONE", 0 },
			{ "PARCO", 1 },
			{ "GOMBAK", 2 },
			{ "STAGE_TEST", 3 },
			{ "PARCO2", 5 },
			{ "ROOF_TOP", 9 },
			{ "LOST_TEMPLE", 10 },
			{ "PARCO_TFM", 11 },
			{ "GOMBAK_TFM", 12 },
			{ "GOMBAK_TRAINNING", 13 },
			{ "PARCO_AOS", 14 },
			{ "SAGO_STREET", 15 },
			{ "OIL_STATION", 16 },
			{ "PARCO_TDM_GEAR", 17 },
			{ "GOMBAK_TDM_GEAR", 19 },
			{ "GOMBAK_ANNIHILATION", 20 },
			{ "OIL_STATION_TDM_GEAR", 21 },
			{ "ENUM_MAX", 22 },
		};
		#endregion
		#region メンバ変数 - 変換用MAP_CODE配列 -
		static MAP_CODE[] ms_enumList = new MAP_CODE[]
		{
			NONE,
			PARCO,
			GOMBAK,
			STAGE_TEST,
			PARCO2,
			ROOF_TOP,
			LOST_TEMPLE,
			PARCO_TFM,
			GOMBAK_TFM,
			GOMBAK_TRAINNING,
			PARCO_AOS,
			SAGO_STREET,
			OIL_STATION,
			PARCO_TDM_GEAR,
			GOMBAK_TDM_GEAR,
			GOMBAK_ANNIHILATION,
			OIL_STATION_TDM_GEAR,
			22,
		};
		#endregion
		#region メンバ変数 - 変換用文字列配列 -
		/// <summary>
		/// Indexed by value; nulls fill the unnamed numbers, giving a length of 23.
		/// </summary>
		static string[] ms_nameList = new string[]
		{
			"NONE",
			"PARCO",
			"GOMBAK",
			"STAGE_TEST",
			null,
			"PARCO2",
			null,
			null,
			null,
			"ROOF_TOP",
			"LOST_TEMPLE",
			"PARCO_TFM",
			"GOMBAK_TFM",
			"GOMBAK_TRAINNING",
			"PARCO_AOS",
			"SAGO_STREET",
			"OIL_STATION",
			"PARCO_TDM_GEAR",
			null,
			"GOMBAK_TDM_GEAR",
			"GOMBAK_ANNIHILATION",
			"OIL_STATION_TDM_GEAR",
			"ENUM_MAX",
		};
		#endregion
		#endregion
	}
	#endregion
}
