using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TypeDefine
{
/// <summary>
/// 소셜 타입
/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum SOCIAL_TYPE : byte
{
	/// <summary>
	/// NONE is the default value 0.
	/// </summary>
	NONE,			//< 없음
	CLAN,			//< 클랜
	FRIEND,			//< 친구
}
}
