using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TypeDefine
{
/// <summary>
/// 타겟 타입
/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum TARGET_TYPE : byte
{
	/// <summary>
	/// MAX counts the targets and must stay last.
	/// </summary>
	SELF,			//< 자신
	ENUMY,			//< 적 자신
	ENUMY_TEAM,		//< 적 팀전체
	ENUMY_RANGE,	//< 적 범위안
	ENUMY_ALL,		//< 적 전체
	ALLY_TEAM,		//< 아군 팀전체
	ALLY_RANGE,		//< 아군 범위안
	ALLY_ALL,		//< 아군 전체
	MAX,			//< 갯수
}
}
