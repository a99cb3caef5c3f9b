using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TypeDefine
{
/// <summary>
/// 방 상태
/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum ROOM_STATE : byte
{
	/// <summary>
	/// Listed in the order a room's lifecycle runs; ERROR_CLOSE ends it abnormally.
	/// </summary>
	NONE,			//< 없음
	WAIT,			//< 대기
	LOADING,		//< 로딩
	LOADING_COMPLETED,	//< 로딩완료
	PRACTICE_READY,	//< 연습 대기
	PRACTICE,		//< 연습
	PRACTICE_BREAK,		//< 연습 종료
	BATTLE_READY,	//< 전투 대기
	BATTLE_START,	//< 전투 시작
	PLAYING,		//< 플레이
	ENDING,			//< 종료
	RESULT,			//< 결과
	FINISH,			//< 완료
	DESTORY,		//< 파괴
	ERROR_CLOSE,	//< 에러로 강제 종료
}
}
