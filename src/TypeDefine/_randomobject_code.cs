/*
 * Defines RANDOMOBJECT_CODE, an int wrapper that acts like an enum for NONE and RANDOM_1 through
 * RANDOM_12, and RANDOMOBJECT_CODE_DATA, a decimal array with one slot per value. The name
 * dictionary, the name list indexed by value and the value list must agree; Initialize rebuilds
 * the dictionary and value list from a supplied name list so they stay consistent. Implicit
 * conversions let int and RANDOMOBJECT_CODE be used interchangeably. XML output is always numeric,
 * while XML input accepts a name or a number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using TypeDefine;

namespace TypeDefine
{
public class RANDOMOBJECT_CODE_DATA : BASE_VARIABLE
{
	public RANDOMOBJECT_CODE_DATA()
	{
		// Sized by ENUM_MAX, which is 13 with the built-in tables: NONE plus RANDOM_1 through
		// RANDOM_12.
		DATA = new decimal[RANDOMOBJECT_CODE.ENUM_MAX];
	}
}

[System.Serializable]
public struct RANDOMOBJECT_CODE : IXmlSerializable
{ 
	/// <summary>
	/// なし
	/// </summary>
	public const int NONE = 0;
	/// <summary>
	/// ランダム 1
	/// RANDOM_1
	/// </summary>
	public const int RANDOM_1 = 1;
	/// <summary>
	/// ランダム 2
	/// RANDOM_2
	/// </summary>
	public const int RANDOM_2 = 2;
	/// <summary>
	/// ランダム 3
	/// RANDOM_3
	/// </summary>
	public const int RANDOM_3 = 3;
	/// <summary>
	/// ランダム 4
	/// RANDOM_4
	/// </summary>
	public const int RANDOM_4 = 4;
	/// <summary>
	/// ランダム 5
	/// RANDOM_5
	/// </summary>
	public const int RANDOM_5 = 5;
	/// <summary>
	/// ランダム 6
	/// RANDOM_6
	/// </summary>
	public const int RANDOM_6 = 6;
	/// <summary>
	/// ランダム 7
	/// RANDOM_7
	/// </summary>
	public const int RANDOM_7 = 7;
	/// <summary>
	/// ランダム 8
	/// RANDOM_8
	/// </summary>
	public const int RANDOM_8 = 8;
	/// <summary>
	/// ランダム 9
	/// RANDOM_9
	/// </summary>
	public const int RANDOM_9 = 9;
	/// <summary>
	/// ランダム 10
	/// RANDOM_10
	/// </summary>
	public const int RANDOM_10 = 10;
	/// <summary>
	/// ランダム 11
	/// RANDOM_11
	/// </summary>
	public const int RANDOM_11 = 11;
	/// <summary>
	/// ランダム 12
	/// RANDOM_12
	/// </summary>
	public const int RANDOM_12 = 12;

	/// <summary>
	/// 総要素数
	/// </summary>
	public static int ENUM_MAX { 
		get {
			return ms_nameDictionary["ENUM_MAX"];
		}
	}

	public int m_value;

	private RANDOMOBJECT_CODE(int value)
	{
		m_value = value;
	}

	/// <summary>
	/// 名前リストと自動でできた名前辞書と要素リストで上書き
	/// </summary>
	public static void Initialize(string[] nameList)
	{
		var dic = new Dictionary<string, int>();
		for(int i = 0; i < nameList.Length; ++i)
		{
			if(nameList[i] == null)
			{
				continue;
			}
			// For example, Initialize(["NONE", null, "RANDOM_2"]) maps NONE to 0 and RANDOM_2 to 2
			// and leaves 1 unnamed; the ENUM_MAX property would then throw.
			dic.Add(nameList[i],  i);
		}
		ms_nameList = nameList;
		ms_nameDictionary = dic;
		ms_enumList = ms_nameDictionary.Select(x=>(RANDOMOBJECT_CODE)x.Value).ToArray();
	}

	/// <summary>
	/// 有効な要素のキー取得
	/// </summary>
	public static int[] GetKeys()
	{
		var keys = new List<int>();
		for(int i = 0; i < ms_nameList.Length; ++i)
		{
			if(ms_nameList[i] == null)
			{
				continue;
			}
			// Collects the indices of named entries, ENUM_MAX included: the built-in list yields 0
			// through 13, which is fourteen keys.
			keys.Add(i);
		}

		return keys.ToArray();
	}

	/// <summary>
	/// 要素の名前リスト取得
	/// </summary>
	public static string[] GetStringValues()
	{
		// Each value is turned back into its name through ms_nameList, so the result follows
		// ms_enumList's order.
		return ms_enumList.Select(x=>x.ToString()).ToArray();
	}

	/// <summary>
	/// 要素リスト取得
	/// </summary>
	public static RANDOMOBJECT_CODE[] GetValues()
	{
		return ms_enumList;
	}

	/// <summary>
	/// 文字列から変換
	/// </summary>
	public static bool TryParse(string value, out RANDOMOBJECT_CODE result)
	{
		if(!ms_nameDictionary.ContainsKey(value))
		{
			result = 0;
			return false;
		}
		// Lookup is exact and case-sensitive: "RANDOM_12" gives 12, while "random_12" fails and
		// yields NONE.
		result = ms_nameDictionary[value];
		return true;
	}

	public static implicit operator RANDOMOBJECT_CODE(int value)
	{
		return new RANDOMOBJECT_CODE(value);
	}

	public static implicit operator int(RANDOMOBJECT_CODE value)
	{
		return value.m_value;
	}

	public void FastSet(int value)
	{
		// Changes the value in place; because this is a struct, only the variable or array element
		// it is called on changes.
		m_value = value;
	}
	public static bool operator ==(RANDOMOBJECT_CODE obj1, RANDOMOBJECT_CODE obj2)
	{
		return obj1.m_value == obj2.m_value;
	}
	public static bool operator !=(RANDOMOBJECT_CODE obj1, RANDOMOBJECT_CODE obj2)
	{
		return obj1.m_value != obj2.m_value;
	}

	public override bool Equals(object obj)
	{
		//The obj is null or objects are not of the same type
		if(obj == null || GetType() != obj.GetType())
		{
			return false;
		}
		var o = (RANDOMOBJECT_CODE)obj;
		return (m_value == o.m_value);
	}
	public override int GetHashCode()
	{
		// Consistent with Equals and ==, since equal values share the same m_value.
		return m_value;
	}

	public override string ToString()
	{
		if(m_value < 0 || ms_nameList.Length <= m_value)
		{
			return m_value.ToString();
		}
		if(ms_nameList[m_value] == null)
		{
			return m_value.ToString();
		}
		// With the built-in list, 13 prints "ENUM_MAX", while 14 or -1 print as digits.
		return ms_nameList[m_value];
	}

	/// <summary>
	/// 保存時
	/// </summary>
	public void WriteXml(System.Xml.XmlWriter writer)
	{
		// Writes the number, not the name, so the saved value does not depend on the current name
		// table.
		writer.WriteString(m_value.ToString());
	}

	/// <summary>
	/// ロード時
	/// </summary>
	public void ReadXml(System.Xml.XmlReader reader)
	{
		var value = reader.ReadString();
		// Names are tried first, so both "RANDOM_7" and "7" load as 7.
		if(ms_nameDictionary.ContainsKey(value))
		{
			m_value = ms_nameDictionary[value];
		}
		else
		{
			m_value = Convert.ToInt32(value);
		}
		// ReadString stops on the element's end tag, and this call steps past it so the caller's
		// reader continues with the next node.
		reader.Read();
	}

	public System.Xml.Schema.XmlSchema GetSchema()
	{
		// IXmlSerializable expects null here; no schema is provided.
		return null;
	}

	static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>()
	{
		{ "NONE", 0 },
		{ "RANDOM_1", 1 },
		{ "RANDOM_2", 2 },
		{ "RANDOM_3", 3 },
		{ "RANDOM_4", 4 },
		{ "RANDOM_5", 5 },
		{ "RANDOM_6", 6 },
		{ "RANDOM_7", 7 },
		{ "RANDOM_8", 8 },
		{ "RANDOM_9", 9 },
		{ "RANDOM_10", 10 },
		{ "RANDOM_11", 11 },
		{ "RANDOM_12", 12 },
		{ "ENUM_MAX", 13 },
	};
	/// <summary>
	/// Must stay declared after ms_nameDictionary, because static fields initialize in text order
	/// and the ENUM_MAX entry here reads that dictionary through the property.
	/// </summary>
	static RANDOMOBJECT_CODE[] ms_enumList =
	{
		NONE,
		RANDOM_1,
		RANDOM_2,
		RANDOM_3,
		RANDOM_4,
		RANDOM_5,
		RANDOM_6,
		RANDOM_7,
		RANDOM_8,
		RANDOM_9,
		RANDOM_10,
		RANDOM_11,
		RANDOM_12,
		ENUM_MAX,
	};
	static string[] ms_nameList =
	{
		"NONE",
		"RANDOM_1",
		"RANDOM_2",
		"RANDOM_3",
		"RANDOM_4",
		"RANDOM_5",
		"RANDOM_6",
		"RANDOM_7",
		"RANDOM_8",
		"RANDOM_9",
		"RANDOM_10",
		"RANDOM_11",
		"RANDOM_12",
		"ENUM_MAX",
	};
}

}
