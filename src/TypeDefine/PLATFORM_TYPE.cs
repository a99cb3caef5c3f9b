using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TypeDefine
{
/// <summary>
/// 플랫폼 타입
/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum PLATFORM_TYPE : byte
{
	/// <summary>
	/// Zero is NONE, so an unset platform is not taken for PC.
	/// </summary>
	NONE,	//< 없음
	PC,		//< PC
	MOBILE,	//< MOBILE
}
}
