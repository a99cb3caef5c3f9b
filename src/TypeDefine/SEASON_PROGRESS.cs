using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TypeDefine
{
/// <summary>
/// 시즌 진행 상태
/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum SEASON_PROGRESS : byte
{
	/// <summary>
	/// Listed in the order a season runs, from START through placement to FINISH.
	/// </summary>
	NONE,					//< 없음
	START,					//< 시즌 시작
	PRACTICE,				//< 연습게임
	PLACEMENT,				//< 배치게임
	PLACEMENT_FINISH,		//< 배치게임 완료
	IN_SEASON,				//< 정규 시즌
	FINISH,					//< 시즌 종료
}
}
