using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TypeDefine
{
/// <summary>
/// 하위 리그에서 시즌이 리셋되는 타입.
/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum SEASON_RESET : byte
{
	/// <summary>
	/// Says how a season resets in the lower league.
	/// </summary>
	NONE,		//< 없음
	SOFT,		//< 소프트 리셋
	HARD,		//< 하드   리셋
}
}
