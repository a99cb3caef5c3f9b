using UnityEngine;

/// <summary>
/// None is the default for actors not yet given a team.
/// </summary>
public enum eGameTeamType
{
    None,
    Blue,
    Red,
}

public enum eGameActorType
{
    Tank,
    Medic,
    Sniper,
    Assassin,
    WalkingTower,
}

public enum eMessagePopupType
{
    ERROR_COMM,
    VER_CHECK,
    ERROR_COMM_CERTIFICATE,

    EXIT_GAME,

    LACK_GEM,
    BATTERY_SET,
    SHUTDOWN,
    BUY_INVEN,

    REJECT_REINFORCEMENT,
    REJECT_REINFORCEMENT_RE,
    REINFORCEMENT_COMPLETE,

    // 체험 플레이어에게만 나오는 사인.
    TRAINEE_PLAYER_UNSUPPORT,

    // 유저가 세력전에 가입되어 있지 않을 경우 건드리면 안되는 데이터를 요청을 했을 때.
    COMPETITION_NOT_JOINED,

    // 옵저버 모드에서 지원하지 않는 UI/기능을 요청할 경우
    OBSERVER_UNSUPPORT,
}
