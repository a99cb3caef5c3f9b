using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TypeDefine
{
	/// <summary>
	/// 모드 데이터 타입.
	/// <para>모드 데이터 타입의 순서는 게임 플레이에 필요한 데이터 순으로 조정한 것이다.</para>
	/// <para>그러므로 모드 데이터 타입을 추가 및 삭제 시에는 보편적인 순서 규칙이 적용 되지 않음을 유념.</para>
	/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum MODE_DATA_TYPE : byte
{
	/// <summary>
	/// The order follows the data gameplay needs rather than any general rule, so insert or remove
	/// members only with that order in mind.
	/// </summary>
	NONE,					//< 없음
	PICK_RANDOM_BOX,		//< 보급 박스 획득 카운트
	USE_GEAR,				//< 기어 사용 카운트
	TAKE_ENEMY_FLAG,		//< 적 깃발 획득 카운트
	DROP_ENEMY_FLAG,		//< 적 깃발 드랍 카운트
	TUCH_DOWN_FLAG,			//< 깃발 점령 카운트
	RECOVER_TEAM_FLAG,		//< 팀 깃발 탈환 카운트
	KILL_FLAG_CARRYING_ENEMY,	//< 아군 깃발 수복 적 처치 카운트
}	//< > MODE_DATA_TYPE
}	//< > TypeDefine
