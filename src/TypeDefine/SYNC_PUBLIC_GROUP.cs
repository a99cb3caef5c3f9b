using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TypeDefine
{
/// <summary>
/// 공개 파티 동기화 타입
/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum SYNC_PUBLIC_GROUP : byte
{
	/// <summary>
	/// Sync messages for a public party; NONE carries no change.
	/// </summary>
	NONE,           //< 없음
    CLOSE,          //< ※삭제
    CHANGE_MEMBER_COUNT,    //< ※멤버 수 변경
}
}
