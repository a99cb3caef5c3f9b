using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TypeDefine
{
/// <summary>
/// 점령지 상태
/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum OCCUPYING_STATE : byte
{
    /// <summary>
    /// BOTH means both teams are in the area together.
    /// </summary>
    NONE,   //< 없음
    RED,    //< 붉은 팀
    BLUE,   //< 푸른 팀
    BOTH    //< 양쪽 팀
}
}
