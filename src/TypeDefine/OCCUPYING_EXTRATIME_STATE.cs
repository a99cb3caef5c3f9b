using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TypeDefine
{
/// <summary>
/// 점령지 추가 시간 상태
/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum OCCUPYING_EXTRATIME_STATE : byte
{
    /// <summary>
    /// RED and BLUE name the holding team, while HOLD and RELEASE describe the hold itself.
    /// </summary>
    NONE,   //< 없음
    RED,    //< 붉은 팀
    BLUE,   //< 푸른 팀
    HOLD,   //< 잡아두고 있는 상태
    RELEASE     //< 놓아버린 상태
}
}
