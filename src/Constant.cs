/// <summary>
/// Null is 0, so an unset or default eSceneType field reads as Null rather than Login.
/// </summary>
public enum eSceneType
{
    Null,
    Login,
    Ingame,
    Lobby,
    Inventory,
    Matching,
    Wating,
    BoxOpen
}

public enum eTimeType
{
    HHMMSS = 0,
    MMSS
}

public enum eShopTab
{
    Card = 0,
    Skin,
    Box,
    Gem,
    Gold
}

public enum eWeaponType
{
    WEAPON = 0,
    GEAR_WEAPON
}

/// <summary>
/// Values run implicitly from 0, so Max equals the number of real buttons (11). New buttons go
/// before Max, or any array sized by Max will be too short.
/// </summary>
public enum eIngameButton
{
    gear_01 = 0,
    gear_02,
    gear_03,
    zoom,
    Jump,
    Reload,
    zoom_cancel,
    gear_cancel,
    Chat,
    TargetChange,
    FixMove,
    Max
}

/// <summary>
/// Max is 11, the count of the entries above it. Add new buttons before Max so that stays true.
/// </summary>
public enum eLobbyButton
{
    Deck = 0,
    Deck_Up,
    Social,
    Ranking,
    Notice,
    CompBattleStart,
    FreeBattleStart,
    EventBattleStart,
    Shop,
    Quest,
    Boxes,
    Max
}

public enum eLoadingType
{
    Normal = 0,   //흰색 로딩 글씨?
    Black    //까만 로딩 글씨?
}

public enum eTargetType
{
    Caster,
    Target,
    TargetPosition
}


/// <summary>
/// Null is 0, so default(ePostEffectType) means no effect.
/// </summary>
public enum ePostEffectType
{
    Null,
    Blur,
    Damaged,
    screenCapture,
    noise,
}

/// <summary>
/// None is 0, so an unset sound layer means no priority layer.
/// </summary>
public enum eSoundLayer
{
    None,
    FirstPriority,
    SecondPriority,
    ThirdPriority,
    FootPriority,
}

/// <summary>
/// Values are implicit ordinals, so inserting a member anywhere but the end shifts every later
/// value. Anything that stores or sends these as numbers would then point at the wrong popup.
/// </summary>
public enum eMessagePopupType
{
    NOT_EXIST_USER,                //냑네임 로그인 시도시 없는 닉네임일 경우
    UNUSABLE_NICKNAME,             //사용할 수 없는 닉네임입니다.
    NICK_IS_EXIST,                 //이미 존재하는 닉네임입니다.
    SERVER_CONNECT_FAIL,           //Server 접속에 실패했습니다.
    APK_FILE_DOWNLOAD,             //설치할 수 있는 apk가 없습니다.
    SOUND_FILE_PREDOWNLOAD,        //사운드 파일 다운로드 사전 확인.
    SOUND_FILE_DOWNLOAD_FAIL,      //사운드 파일 다운로드 실패했습니다.
    SOUND_FILE_DOWNLOAD_COMPLETE,  //사운드 파일 다운로드 완료.
    SOUND_FILE_DOWNLOADING,        //사운드 파일 다운로드 중.
    BUY_SHOP_ITEM,                 //상점 아이템 구입 확인.
    BUY_SHOP_ITEM_SUCCESS,         //상점 아이템 구입 성공.
    BUY_SHOP_ITEM_FAIL,            //상점 아이템 구입 실패.
    NOT_ENOUGH_MONEY,              //골드 부족
    NOT_ENOUGH_GEM,                //젬 부족
    FIND_USER_FAIL,                //사용자를 찾을 수 없습니다.
    INVITE_GROUP,                  //그룹에 가입신청하였습니다.
    INVITE_GROUP_FAIL,             //그룹가입신청이 실패하였습니다.
    INVITE_GROUP_INCOMING,         //그룹가입신청이 들어왔습니다.
    INVITE_GROUP_SUCCESS,          //그룹에 가입되었습니다.
    REWARD_BOX_USE_GEM,            //박스 이미 오픈 중일떄 젬으로 오픈하기 확인.
    REWARD_BOX_INSTANCE_OPEN,      //박스 이미 오픈 중 이고 즉시 오픈 가능.
    ALREADY_JOINED_CLAN,           //이미 클랜에 가입되어 있습니다.
    DUPLICATE_CLAN_NAME,           //이미 사용중인 클랜이름입니다.
    SEARCH_CLAN_ERROR,             //해당 클랜을 찾을 수 없습니다.
    CREATE_CLAN_SUCCESS,           //클랜을 생성하였습니다.
    APPLY_CLAN,                    //상대방이 신청을 수락하면 클랜에 가입됩니다.
    APPLY_CLAN_EXIST,              //이미 가입신청한 클랜입니다.
    APPLY_CLAN_ERROR,              //클랜에 가입신청하는데 실패하였습니다.
    APPLY_CLAN_SUCCESS,            //클랜에 가입신청하였습니다.
    JOIN_CLAN,                     //이미(취소) 가입한 클랜입니다.
    JOIN_CLAN_ERROR,               //클랜에 가입하는데 실패하였습니다.
    JOIN_CLAN_SUCCESS,             //클랜에 가입하였습니다.
    JOIN_CLAN_FAIL,                //클랜 가입 신청이 거절되었습니다.
    LEAVE_CLAN,                    //클랜을 탈퇴하시겠습니까?
    LEAVE_CLAN_SUCCESS,            //클랜에 탈퇴하였습니다.
    WITHDRAW_CLAN_SUCCESS,         //클랜 가입 요청을 취소하였습니다.
    DEPORTED_CLAN_SUCCESS,         //클랜 강제퇴장에 성공하였습니다.
    BACKGROUND_LONG_TIME,          //장시간 백그라운드 였을 시 듀얼로그인by할 시 나오는 메세지.
    CREATE_PUBLIC_GROUP_SUCCESS,   //그룹 파티 열기에 성공하였습니다.
    CLOSE_PUBLIC_GROUP_SUCCESS,    //그룹 파티 닫기에 성공하였습니다.
    INVITE_PUBLIC_GROUP,           //그룹 파티 초대에 성공하였습니다.
    GROUP_LEADER,                  //그룹 파티장 권한을 수여하였습니다.
    INVITE_CLAN,                   //클랜원 초대
    CLAN_REQUEST_DONATE,           //클랜 카드 기부 요청 확인
    CLAN_REQUEST_DONATE_EARLY,     //클랜 카드 기부 요청 확인
    CLAN_REQUEST_DONATE_SUCCESS,   //클랜 카드 기부 요청 성공.
    CLAN_REQUEST_DONATE_ERROR,     //클랜 카드 기부 요청 실패.
    CLAN_DONATE_CARD,              //클랜 카드 기부 
    JOIN_OBSERVER,                 //옵저버로 참여
    OBSERVER_UNSUPPORT,            //지원하지 않는 게임입니다.
    FRIEND_ADD,                    //친구 초대
    FRIEND_DELETE,                 //친구 삭제
    SEASON_CHANGE,                 //시즌 바뀝니다.
    SEASON_END,                    //시즌 종료.
    SEASON_REWARD,                 //시즌 보상.
    VOICE_CHAT_START,              //보이스 챗 연결 시작.
    NOT_ENOUGH_COST,               //코스트 부족.
    INGAME_LEAVE,                  //인게임 로비로 나갈시 에러메세지 송출.
    NAME_NOT_ENOUGH_LENGTH,        //입력한 길이가 부족합니다. (2~12)
    NAME_CONTAIN_SPACE,            //공백(스페이스 바) 입력은 불가능합니다.
    NAME_NOT_AVAILABLE,            //사용할 수 없는 닉네임 입니다.
    NAME_CONTAIN_BANNED_WORD,      //비속어가 감지됩니다.
    IAP_INITIALIZE_FAIL,           //인앱 상품 목록을 불러오는데 오류가 발생하여\n 스토어 이용이 불가능합니다.
    IAP_PURCHASE_FAIL,             //스토어에서 상품을 정상적으로 구매하지 못했습니다.
    IAP_PURCHASE_SUCCESS,          //스토어 상품 구매가 완료 되었습니다.
    EXIT_GAME,
}

/// <summary>
/// None covers popups with a single style as well as those with no parameter.
/// </summary>
public enum eMessagePopupParamType
{
    None,                    //파라메터 없음. (Style 1개짜리도 해당)
    Gold,                    //골드
    Gem,                     //다이아
    Cash,                    //캐쉬
    Exp,                     //경험치
}

/// <summary>
/// None (3) is last, so adding a style before it changes its value.
/// </summary>
public enum eMessagePopupStyle
{
    One,                     //외부 입력버튼 없고 1개(Common Msg)
    Yes_No,                  //외부 입력버튼 2개
    Buy_Item,                //상점 아이템 구매시 상품 설명까지 나옴. (외부 입력버튼 2개)
    None,                    //NetworkLoad
}

public enum eShooterType
{
    None,
    Generic,
    Sniper,
    PumpAction,
}

/// <summary>
/// NULL is 0, so an unset message type reads as no message.
/// </summary>
public enum eSimpleMsgType
{
    NULL,
    PACKET_ERROR_MSG,      //위치가 오류패킷 때문에 서버와 클라이언트가 다를 경우.
    SEND_PACKET_MSG,       //패킷 보낸 정보 알려줌.
    GAME_DATA_INFO,        //GameData잘 들어오는지 알려줌.
    CONFIG,                //Config
    MOVIE_DATA_ACCESS,     //무비가 옳바른지 아닌지.
    CHECKSUM_ACCESS,       //무비가 옳바른 checksum 인지.
    SOUND_FILE_DOWNLOADING,//사운드 다운.
    FILE_DOWNLOAD_ING,     //실시간 다운로드를 진행중입니다.
    INVITE_FRIEND_SUCCESS, //친구 신청 완료.
    INVITE_FRIEND_ERROR,   //친구 신청 실패.
    NETWORK_DELAY          //네트웍 딜레이.
}

/// <summary>
/// Values are pinned so they can be used as indices without depending on declaration order.
/// </summary>
public enum eUnitInfoType
{
    AllyName = 0,
    EnemyName = 1,
    EnemyGauge = 2,
}

/// <summary>
/// None is last (37), not 0, so default(eIngameBattleBoard) is Kill. Check explicitly for None.
/// </summary>
public enum eIngameBattleBoard
{
    Kill,
    HeadShot,
    DoubleKill,
    TripleKill,
    QuadraKill,
    Legendary,
    FirstBloodAlly,
    FirstBloodEnemy,
    ObjectDestroy,
    KillAssist,
    Remain30Sec,
    OverTime,
    Remain10Per,
    WeAreLosing,
    Remain10Kill,
    GetFlag,
    AllyGetFlag,
    EnemyGetFlag,
    AllyMissingFlag,
    EnemyMissingFlag,
    GetBackAllyFlag,
    GetBackEnemyFlag,
    AllyGetPoint,
    EnemyGetPoint,
    GetPoint,
    EnemyNexusShieldOff,
    AllyNexusShieldOff,
    EngagedTerritory,
    AllyNexusUnderAttack,
    EnemyNexusUnderAttack,
    DestroyAllyNexus,
    DestroyEnemyNexus,
    Occupant,
    DestroyNexus,
    DefenseTerritory,
    DefenseNexus,
    SuddenDeath,
    None
}

public enum eIngameBattleBoardSub
{
    None,
    CapturePointBonus,
    Total5Kills,
    Total10Kills,
    Total15Kills,
    Total20Kills,
    Total25Kills,
    Total30Kills,
    Total40Kills,
    Total50Kills,
    FlagDefense,
    FlagBonus
}

public enum eQualityLevel
{
    Low = 0,
    Mid,
    High,
}

/// <summary>
/// Null is pinned to 0, so an uninitialized turret type is Null.
/// </summary>
public enum eTurretType
{
    Null = 0,
    Shot,
    Heal,
    Gear
}

/// <summary>
/// Null is 0, so an unset animation state is Null, not Idle.
/// </summary>
public enum eTurretAnimation
{
    Null = 0,
    Idle,
    Shot,
    Death,
    Hide
}

public enum eIngameUiSoundEffect
{
    None = 0,
    control_in,
    control_out,
    control_vs,
    control_score_up_our,
    control_score_up_enemy,
    extra_time,
    /// <summary>
    /// An identifier cannot start with a digit, hence the leading underscore.
    /// </summary>
    _30s_remain,
}

public enum eMODEL_PARTS_TYPE
{
    eNULL = 0,
    eSOCKET,
}
/// <summary>
/// Every value is explicit, so reordering lines does not change a layer's number. Max (18) is one
/// past the last layer; keep it last and update it when adding a layer.
/// </summary>
public enum eLayer
{
    Default = 0,
    UI = 1,
    player = 2,
    weapon = 3,
    decal = 4,
    enemy = 5,
    dummy = 6,
    wall = 7,
    ally = 8,
    effect = 9,
    object_enemy = 10,
    object_ally = 11,
    effect_heal = 12,
    effect_hud = 13,
    map_short = 14,
    map_middle = 15,
    map_long = 16,
    wall_respawn = 17,
    Max = 18,
}

/// <summary>
/// Normal is 0, so default input mode allows input.
/// </summary>
public enum eInput_Mode       //Input 여부 Mode.
{
    Normal,       //정상 Input.
    Disable,      //Input 불가능.
}

public enum eNcRoomerangReturnType
{
    ToStartPosition,
    ToCaster,
    AtCasterPosToReturn,
}

/// <summary>
/// Item, buff and command levels the table lookups name; levels start at 1.
/// </summary>
public enum LEVEL
{
    ONE = 1,
}

/// <summary>
/// Panel depths the tier flag is drawn at (XUpdateManager.SetTierFlag); Small is the one of list
/// rows and small headers.
/// </summary>
public static class eTierFlagSize
{
    public const int Small = 25;
}
