using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TypeDefine
{
/// <summary>
/// 게임 타입
/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum GAME_TYPE : byte
{
	/// <summary>
	/// Serialized by name through StringEnumConverter, so renaming a member breaks JSON that
	/// carries the old name; NONE follows the playable types, so NORMAL is the default value 0.
	/// </summary>
	NORMAL,			    //< 노멀 게임
    COMPETITION,        //< 경쟁전 게임    
	TRAINING,			//< 훈련
	NONE,				//< 게임 타입 없음

	MAX,				//< 최대
}
}
