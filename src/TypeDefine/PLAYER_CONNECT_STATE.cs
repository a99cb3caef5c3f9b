using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TypeDefine
{
/// <summary>
/// 플레이어 접속 상태
/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum PLAYER_CONNECT_STATE : byte
{
    /// <summary>
    /// OFFLINE is the default value 0.
    /// </summary>
    OFFLINE,    //< 오프라인
    ONLINE,     //< 온라인
    BATTLE      //< 전투 중
}
}
