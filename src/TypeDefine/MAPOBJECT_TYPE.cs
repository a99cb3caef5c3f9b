using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TypeDefine
{
/// <summary>
/// MapObject 타입
/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum MAPOBJECT_TYPE : byte
{
	/// <summary>
	/// Values are sent by name in JSON, so renaming a member changes the wire format.
	/// </summary>
	NONE,			//< 없음
	HEALPACK,		//< 회복팩
	RANDOM_BOX,		//< 랜덤박스
	FLAG,			//< 깃발
	COOLTIME_OBJECT,//< 쿨타임이 있는 오브젝트
}
}
