using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TypeDefine
{
/// <summary>
/// 팀 타입
/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum TEAM : byte
{
	/// <summary>
	/// MAX is one past BLUE and is usable as an array size including NONE.
	/// </summary>
	NONE,			//< 없음
	RED,			//< 레드 팀
	BLUE,			//< 블루 팀
	MAX,			//< 최대
}
}
