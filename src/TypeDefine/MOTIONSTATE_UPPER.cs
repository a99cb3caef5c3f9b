using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TypeDefine
{
/// <summary>
/// 상반신 모션 상태, 로우 모션 시트 순서.
/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum MOTIONSTATE_UPPER : byte
{
	/// <summary>
	/// The order matches the rows of the motion sheet, so new states go before MAX and existing
	/// ones must not be moved.
	/// </summary>
	IDLE,		//< 대기 상태
	SHOT,		//< 발사 상태
	RELOAD,		//< 장전 상태
	SWITCH,		//< 무기 교체 상태
	LANDING,	//< 착지 상태
	KNIFE,		//< 칼
	GRENADE,	//< 수류탄 
	ZOOM,		//< 줌 
	C4,			//< C4
	ADRENALINE,	//< 에드레날린
	TEAMKIT,	//< 팀킷
	SHIELD,		//< 실드
	STUNGRENADE_IN,		//< 스턴그레네이드 Start
	STUNGRENADE_HIT,	//< 스턴그레네이드 피격
	STUNGRENADE_END,	//< 스턴그레네이드 끝
	HOMMINGGRENADE,		//< 호밍 그레네이드
	GRENADE_IN,			//< 수류탄 시작
	CROUCH_ON,			//< 앉기 켜기
	CROUCH_OFF,			//< 앉기 끄기
	GRENADE_SHOT,		//< 수류탄 발사
	KNIFE_END,			//< 칼 끝
	SPEEDKIT_END,		//< 스피드킷 끝
	RELOAD_OUT,			//< 장전 끝
	FLASHBANG,			//< 섬광탄

	MAX,		//< 갯수
}
}
