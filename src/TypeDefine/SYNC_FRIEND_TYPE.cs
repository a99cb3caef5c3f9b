using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TypeDefine
{
/// <summary>
/// 친구 동기화 타입
/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum SYNC_FRIEND_TYPE : byte
{
	/// <summary>
	/// CLOSE marks the entry for removal.
	/// </summary>
	NONE,			//< 없음
	CONNECT,		//< 접속
	DISCONNECT,		//< 비접속
    CLOSE,          //< ※삭제
}
}
