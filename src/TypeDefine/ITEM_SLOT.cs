using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TypeDefine
{
	/// <summary>
	/// 아이템 장착 슬롯
	/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum ITEM_SLOT : byte
{
	/// <summary>
	/// INVALID is pinned to 255 so it stays outside 0..MAX even when slots are added before MAX.
	/// </summary>
	CHARACTER,		//< 캐릭터
	WEAPON,			//< 무기
	GEAR1,			//< 장비1
    GEAR2,			//< 장비2

	MAX,			//< 갯수
	INVALID = 255,	//< 무효 값
}
}
