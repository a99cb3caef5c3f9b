using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TypeDefine
{
/// <summary>
/// 매칭 상태
/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum MATCHING_STATE : byte
{
    /// <summary>
    /// Listed in the order a match moves through, from INIT to RESULT.
    /// </summary>
    INIT,       //< 초기화
    MATCHING,   //< 매칭 중
    MATCHING_COMPLETE, //< 매칭 완료
    INGAME_START, //< 인게임 시작
    PLAY,       //< 진행 중
    RESULT,     //< 결과 화면
}
}
