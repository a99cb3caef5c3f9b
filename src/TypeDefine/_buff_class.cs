/*
 * Defines BUFF_CLASS, an int wrapper that acts like an enum whose names and values live in three
 * static tables, and BUFF_CLASS_DATA, a decimal array sized to that enum's count. Name-to-value
 * lookup uses ms_nameDictionary, value-to-name uses ms_nameList indexed by value, and value
 * listing uses ms_enumList. Initialize replaces all three tables at runtime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using TypeDefine;

namespace TypeDefine
{
public class BUFF_CLASS_DATA : BASE_VARIABLE
{
	public BUFF_CLASS_DATA()
	{
		// With the built-in tables ENUM_MAX is 3, giving one slot each for NONE, DEBUFF and BUFF;
		// arrays built before a later Initialize keep their old length.
		DATA = new decimal[BUFF_CLASS.ENUM_MAX];
	}
}

[System.Serializable]
public struct BUFF_CLASS : IXmlSerializable
{ 
	/// <summary>
	/// なし
	/// </summary>
	public const int NONE = 0;
	/// <summary>
	/// デバフ効果
	/// </summary>
	public const int DEBUFF = 1;
	/// <summary>
	/// バフ効果
	/// </summary>
	public const int BUFF = 2;

	/// <summary>
	/// 総要素数
	/// </summary>
	public static int ENUM_MAX { 
		get {
			// Throws KeyNotFoundException if Initialize was given a list without an ENUM_MAX
			// entry.
			return ms_nameDictionary["ENUM_MAX"];
		}
	}

	public int m_value;

	private BUFF_CLASS(int value)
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
			// The value is the list index, so null entries leave gaps; a repeated name makes
			// Dictionary.Add throw before any static table is replaced.
			dic.Add(nameList[i],  i);
		}
		ms_nameList = nameList;
		ms_nameDictionary = dic;
		// Built in the dictionary's enumeration order, and includes ENUM_MAX when the list names
		// it.
		ms_enumList = ms_nameDictionary.Select(x=>(BUFF_CLASS)x.Value).ToArray();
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
			keys.Add(i);
		}

		return keys.ToArray();
	}

	/// <summary>
	/// 要素の名前リスト取得
	/// </summary>
	public static string[] GetStringValues()
	{
		return ms_enumList.Select(x=>x.ToString()).ToArray();
	}

	/// <summary>
	/// 要素リスト取得
	/// </summary>
	public static BUFF_CLASS[] GetValues()
	{
		// Returns the shared static array itself, so writing into it changes what later callers
		// see.
		return ms_enumList;
	}

	/// <summary>
	/// 文字列から変換
	/// </summary>
	public static bool TryParse(string value, out BUFF_CLASS result)
	{
		if(!ms_nameDictionary.ContainsKey(value))
		{
			// On failure the result is NONE (0); a null value makes ContainsKey throw instead.
			result = 0;
			return false;
		}
		result = ms_nameDictionary[value];
		return true;
	}

	public static implicit operator BUFF_CLASS(int value)
	{
		return new BUFF_CLASS(value);
	}

	public static implicit operator int(BUFF_CLASS value)
	{
		return value.m_value;
	}

	public void FastSet(int value)
	{
		m_value = value;
	}
	public static bool operator ==(BUFF_CLASS obj1, BUFF_CLASS obj2)
	{
		return obj1.m_value == obj2.m_value;
	}
	public static bool operator !=(BUFF_CLASS obj1, BUFF_CLASS obj2)
	{
		return obj1.m_value != obj2.m_value;
	}

	public override bool Equals(object obj)
	{
		//The obj is null or objects are not of the same type
		if(obj == null || GetType() != obj.GetType())
		{
			// A boxed int fails the type check, so Equals((object)2) is false even though a
			// BUFF_CLASS of 2 compares == to 2 through the implicit conversion.
			return false;
		}
		var o = (BUFF_CLASS)obj;
		return (m_value == o.m_value);
	}
	public override int GetHashCode()
	{
		return m_value;
	}

	public override string ToString()
	{
		// Out-of-range values and unnamed gaps fall back to digits: 5 becomes "5", while 3 becomes
		// "ENUM_MAX".
		if(m_value < 0 || ms_nameList.Length <= m_value)
		{
			return m_value.ToString();
		}
		if(ms_nameList[m_value] == null)
		{
			return m_value.ToString();
		}
		return ms_nameList[m_value];
	}

	/// <summary>
	/// 保存時
	/// </summary>
	public void WriteXml(System.Xml.XmlWriter writer)
	{
		writer.WriteString(m_value.ToString());
	}

	/// <summary>
	/// ロード時
	/// </summary>
	public void ReadXml(System.Xml.XmlReader reader)
	{
		var value = reader.ReadString();
		if(ms_nameDictionary.ContainsKey(value))
		{
			m_value = ms_nameDictionary[value];
		}
		else
		{
			// Text that is neither a known name nor an integer makes Convert.ToInt32 throw
			// FormatException.
			m_value = Convert.ToInt32(value);
		}
		reader.Read();
	}

	public System.Xml.Schema.XmlSchema GetSchema()
	{
		return null;
	}

	static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>()
	{
		{ "NONE", 0 },
		{ "DEBUFF", 1 },
		{ "BUFF", 2 },
		{ "ENUM_MAX", 3 },
	};
	static BUFF_CLASS[] ms_enumList =
	{
		NONE,
		DEBUFF,
		BUFF,
		ENUM_MAX,
	};
	static string[] ms_nameList =
	{
		"NONE",
		"DEBUFF",
		"BUFF",
		"ENUM_MAX",
	};
}

}
