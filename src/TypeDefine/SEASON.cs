using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TypeDefine
{
/// <summary>
/// 시즌
/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum SEASON : byte
{
	/// <summary>
	/// NONE is the default value 0.
	/// </summary>
	NONE,			//< 없음
	PRE_SEASON,		//< 프리 시즌
	IN_SEASON,		//< 인시즌
}
}
