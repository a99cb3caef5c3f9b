using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TypeDefine
{
/// <summary>
/// 하반신 모션 상태
/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum MOTIONSTATE_MOVE : byte
{
	/// <summary>
	/// Lower-body states; MAX counts the states and must stay last.
	/// </summary>
	IDLE,		    //< 대기 상태
	MOVE,		    //< 이동 상태
	JUMP,		    //< 점프 상태
	FALL,		    //< 추락 상태
	JUMP_LANDING,	//< 점프 착지 상태
	DEATH,		    //< 사망 상태
    DODGE_READY,    //< 구르기 준비
    DODGE,		    //< 구르기 상태
	DODGE_LANDING,	//< 구르기 착지

	MAX,			//< 갯수
}
}
