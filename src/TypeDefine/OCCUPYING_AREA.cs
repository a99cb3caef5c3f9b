using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TypeDefine
{
/// <summary>
/// 점령지 영역 상태
/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum OCCUPYING_AREA : byte
{
    /// <summary>
    /// NONE, the value 0, means the area state is not yet known.
    /// </summary>
    NONE,   //< 없음
    IN,     //< 영역 안
    OUT     //< 영역 밖
}
}
