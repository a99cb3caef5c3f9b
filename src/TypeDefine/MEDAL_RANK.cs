using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TypeDefine
{
/// <summary>
/// 메달 등급
/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum MEDAL_RANK : byte
{
	/// <summary>
	/// MAX is one past GOLD and marks the count of ranks including NONE.
	/// </summary>
	NONE,			//< 없음
	BRONZE,			//< 브론즈
	SILVER,			//< 실버
	GOLD,			//< 골드

	MAX,			//< 최대
}
}
