using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TypeDefine
{
/// <summary>
/// 게임 획득타입
/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum PLAY_SCORE_TYPE : byte
{
	// 금번 방 기준

	FIRST_BLOOD,						//< 퍼스트 블러드 획득
	/// <summary>
	/// Scores for the current room; FIRST_BLOOD is value 0.
	/// </summary>
	KILL,								//< Kill 점수 획득
	HEAD_KILL,							//< Head Kill 점수 획득
	OBJECT_KILL,						//< Object Kill 점수 획득
	DAMAGE,								//< Damage
	SUPPORT,							//< Support 점수 획득
	USE_GEAR,							//< 장비 점수 획득
	DEBUFF,								//< 데미지(Debuff) 점수 획득
	ULTIMATE,							//< 필살기 점수 획득
	MAP_OBJECT_HEAL_PACK,				//< MapObject(Heal Pack) 점수 획득
	MAP_OBJECT_OTHERS,					//< MapObject(Others) 점수 획득

	CONTROL_AREA,						//< 조사 구역 점수 획득

	FLAG_ENEMY_OWNER_KILL,				//< 적의 깃발 소지자 처치 시 획득
	FLAG_ENEMY_OWNER_DEBUFF,			//< 적의 날림 깃발 소지자 처치 시 획득
	FLAG_OWNER_ACTION,					//< 깃발 탈취/탈환/점령 획득
	FLAG_TOUCH_DOWN,					//< 팀 데스매치 > 깃발 점령 시 획득

	DEATH,								//< 데스 점수 획득
	TDM_TOTAL_KILL_SCORE,				//< 팀 데스매치 Kill 점수 총합

	/// <summary>
	/// This counter goes up by one for each kill.
	/// </summary>
	SUCCESSIVEKILL,						//< 사용자가 킬할 때마다 1씩 증가
	/// <summary>
	/// Holds the best streak while the player is alive and is reset to 0 on death.
	/// </summary>
	SUCCESSIVEKILL_MAX,					//< 연속 킬 MAX 를 생존 시에 저장 \ 사용자가 죽었을 때는 0 으로 리셋
	SUCCESSIVEKILL_SCORE,				//< 연속 킬 달성 > 다중 처치자 점수 획득
	HEAL,								//< 치유량 점수
	RESURRECT,							//< 부활 점수

	DAMAGE_SCORE,						//< Damage Score
	PLAY_SCORE,							//< 게임에서 플레이 한 스코어

	/// <summary>
	/// MAX equals the number of score types and is sized for arrays indexed by this enum.
	/// </summary>
	MAX,								//< 개수
}
}
