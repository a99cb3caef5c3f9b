using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TypeDefine
{
/// <summary>
/// 씬 타입
/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum SCENE_TYPE : byte
{
	/// <summary>
	/// NONE is the default value 0.
	/// </summary>
	NONE,	//< 없음
	LOBBY,	//< 로비
    GROUP,  //< 파티
	SOCIAL, //< 소셜
	DECK,	//< 덱
    SHOP,   //< 상점
    RANK,   //< 랭킹
    PROFILE, //< 프로필
}
}
