using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TypeDefine
{
/// <summary>
/// 오브젝트 타입
/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum OBJECT_TYPE : byte
{
	/// <summary>
	/// NONE is the default value 0.
	/// </summary>
	NONE,			//< 없음
	ACTOR,			//< 캐릭터
	OBJECT,			//< 오브젝트
	MAPOBJECT,		//< 맵 오브젝트
	STRUCTURE,		//< 구조물
}
}
