using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TypeDefine
{
/// <summary>
/// 튜토리얼 진행 단계
/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum TUTORIAL_PROGRESS : byte
{
	/// <summary>
	/// Steps go in order, ending at FINISH.
	/// </summary>
	NONE,			//< 해당 없음
	TUTORIAL,		//< 튜토리얼
	OPEN_CARDPACK,	//< 카드 팩 오픈
	FIRST_PLAY,		//< 튜토시즌게임 1판
	SECOND_PLAY,	//< 튜토시즌게임 2판
	FINISH,			//< 완료
}
}
