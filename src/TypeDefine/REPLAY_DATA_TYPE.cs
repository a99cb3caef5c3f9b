using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TypeDefine
{
/// <summary>
/// 리플레이 데이터 타입
/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum REPLAY_DATA_TYPE : byte
{
	/// <summary>
	/// NONE, the value 0, means the data is neither a replay nor a highlight.
	/// </summary>
	NONE,			//< 없음
	REPLAY,			//< replay 데이터
	HIGHLIGHT,		//< highlight 데이터
}	//< enum REPLAY_DATA_TYPE
}	//< namespace TypeDefine
