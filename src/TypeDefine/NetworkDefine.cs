/*
 * Declares the result codes and small state enums that packets and JSON payloads share, with no
 * methods, so values only move as enum members or casts to and from their numbers. Three result
 * enums each group codes into per-operation blocks: CAG_Result holds version check, session kicks
 * and the login flows; CGS_Result holds lobby, matching, clan, shop, friend and replay requests;
 * ELRATIA_Result holds action and map-object requests. All enums except BOX_SLOT carry Json.NET's
 * StringEnumConverter, so JSON carries member names while casts use the numbers, and both must
 * stay stable for whatever reads them. The enums declared as byte fit one byte.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TypeDefine {
    // 계정 인증 서버
    // Define.h > Result, Constellation 동기화
    [JsonConverter(typeof(StringEnumConverter))] // xxxResult 와 함수에서 공통으로 사용하기때문에 /H/DefineConstellation.h 대신 사용
    public enum CAG_Result {
        /// <summary>
        /// CHECK_VERSION__SUCCESS is 0, which is also default(CAG_Result), so a result field that
        /// was never assigned reads as a successful version check rather than an error.
        /// </summary>
        CHECK_VERSION__SUCCESS = 0,
        CHECK_VERSION__UNKNOWN_ERROR = 1,
        CHECK_VERSION__INVALID_PROTOCOL_VERSION = 2,

        /// <summary>
        /// The kick reasons here start at 3, while the matching SESSION_CLOSE reasons in CGS_Result
        /// and ELRATIA_Result start at 0. DUPLICATE_LOGIN is 9 here but 6 there, so convert between
        /// these enums by name, never by number.
        /// </summary>
        SESSION_KICKED__NOT_LOGIN = 3,
        SESSION_KICKED__INVALID_PACKET_TYPE = 4,
        SESSION_KICKED__INVALID_DATA = 5,
        SESSION_KICKED__INVALID_SEQUENCE = 6,
        SESSION_KICKED__SERVER_NOT_READY = 7,
        SESSION_KICKED__CONCURRENT_LIMIT = 8,
        SESSION_KICKED__DUPLICATE_LOGIN = 9,
        SESSION_KICKED__WARN = 10,
        SESSION_KICKED__CHAT_FLOODED = 11,
        SESSION_KICKED__SERVER_SHUT_DOWN = 12,
        SESSION_KICKED__ACCOUNT_BLOCKED = 13,
        SESSION_KICKED__ADMIN_EDITING = 14,
        /// <summary>
        /// Every value in CAG_Result is written out, so a new kick reason needs an explicit number;
        /// C# accepts a duplicate value without complaint, and with two names on one number
        /// StringEnumConverter can write only one of them.
        /// </summary>
        SESSION_KICKED__CUSTOM_MESSAGE = 15,

        /// <summary>
        /// Success is not 0 outside the version check: NICKNAME_LOGIN__SUCCESS is 16 and
        /// GAME_LOGIN__SUCCESS is 31, so test a result against the specific SUCCESS member of its
        /// block.
        /// </summary>
        NICKNAME_LOGIN__SUCCESS = 16,
        NICKNAME_LOGIN__UNKNOWN_ERROR = 17,
        NICKNAME_LOGIN__INVALID_ACCESSKEY = 18,
        NICKNAME_LOGIN__UNACCEPTABLE_IP = 19,
        NICKNAME_LOGIN__NOT_EXISTS_PLAYER = 20,
        
        FIREBASE_LOGIN__SUCCESS = 21,
        FIREBASE_LOGIN__UNKNOWN_ERROR = 22,
        FIREBASE_LOGIN__AUTHENTICATION_FAIL = 23,
        FIREBASE_LOGIN__INSPECT = 24,
        FIREBASE_LOGIN__BLOCK = 25,

        LINK_FIREBASE_ACCOUNT__SUCCESS = 26,
        LINK_FIREBASE_ACCOUNT__UNKNOWN_ERROR = 27,
        LINK_FIREBASE_ACCOUNT__ALREADY_LINKED = 28,
        LINK_FIREBASE_ACCOUNT__AUTHENTICATION_FAIL = 29,
        /// <summary>
        /// EXPIRE_ID_TOKEN exists in three blocks with three numbers (30 here, 36 for game login,
        /// 40 for host login), so handling one of them does not cover the others.
        /// </summary>
        LINK_FIREBASE_ACCOUNT__EXPIRE_ID_TOKEN = 30,

        GAME_LOGIN__SUCCESS = 31,
        GAME_LOGIN__UNKNOWN_ERROR = 32,
        GAME_LOGIN__DATA_LOAD_FAIL = 33,
        GAME_LOGIN__NEW_ACCOUNT = 34,
        GAME_LOGIN__INVALID_GAME_TOKEN = 35,
        GAME_LOGIN__EXPIRE_ID_TOKEN = 36,

        HOST_LOGIN__SUCCESS = 37,
        HOST_LOGIN__UNKNOWN_ERROR = 38,
        HOST_LOGIN__INVALID_GAME_TOKEN = 39,
        HOST_LOGIN__EXPIRE_ID_TOKEN = 40,
        HOST_LOGIN__NOT_EXIST_ROOM = 41,
        HOST_LOGIN__NOT_EXIST_PLAYER = 42,
        HOST_LOGIN__GAME_END = 43,
        HOST_LOGIN__NOT_ALLOW_SPECTATOR = 44,
        /// <summary>
        /// HOST_LOGIN__LIMIT_SPECTATOR at 45 is the highest value; a member appended after it
        /// without an initializer would take 46.
        /// </summary>
        HOST_LOGIN__LIMIT_SPECTATOR = 45,
    }

    // Define.h > Result, Constellation 동기화
    // Packet.xml 기반
    [JsonConverterAttribute(typeof(StringEnumConverter))] // xxxResult 와 함수에서 공통으로 사용하기때문에 /H/DefineConstellation.h 대신 사용
    public enum CGS_Result {
        /// <summary>
        /// This block from 0 to 10 has the same names and numbers as the one in ELRATIA_Result. Change
        /// both together if either is edited.
        /// </summary>
        SESSION_CLOSE__ON_DISCONNECT_COMPLETE = 0,
        SESSION_CLOSE__INVALID_PACKET_TYPE = 1,
        SESSION_CLOSE__INVALID_DATA = 2,
        SESSION_CLOSE__INVALID_SEQUENCE = 3,
        SESSION_CLOSE__SERVER_NOT_READY = 4,
        SESSION_CLOSE__CONCURRENT_LIMIT = 5,
        SESSION_CLOSE__DUPLICATE_LOGIN = 6,
        SESSION_CLOSE__WARN = 7,
        SESSION_CLOSE__CHAT_FLOODED = 8,
        SESSION_CLOSE__SERVER_SHUT_DOWN = 9,
        SESSION_CLOSE__ACCOUNT_BLOCKED = 10,

        /// <summary>
        /// This development block uses the same eight suffixes in the same order as START_MATCHING
        /// at 71–78, so each code maps to its regular one by adding 60, e.g. NOT_OPEN_SEASON 15
        /// becomes 75; that holds only while both blocks change together.
        /// </summary>
        DEVELOPMENT_START_MATCHING__SUCCESS = 11,
        DEVELOPMENT_START_MATCHING__UNKNOWN_ERROR = 12,
        DEVELOPMENT_START_MATCHING__NOT_MASTER = 13,
        DEVELOPMENT_START_MATCHING__ALREADY_MATCHING = 14,
        DEVELOPMENT_START_MATCHING__NOT_OPEN_SEASON = 15,
        DEVELOPMENT_START_MATCHING__ESCAPE_PANELTY = 16,
        DEVELOPMENT_START_MATCHING__GRADE_LIMIT_OVER = 17,
        DEVELOPMENT_START_MATCHING__NOT_AVAILABLE_GAME_MODE = 18,

        /// <summary>
        /// The four cheat pairs run 19–26 with SUCCESS on the odd number and UNKNOWN_ERROR on the
        /// next even one.
        /// </summary>
        DEVELOPMENT_CHEAT_ADD_ITEM__SUCCESS = 19,
        DEVELOPMENT_CHEAT_ADD_ITEM__UNKNOWN_ERROR = 20,
        DEVELOPMENT_CHEAT_NEW_PRESET__SUCCESS = 21,
        DEVELOPMENT_CHEAT_NEW_PRESET__UNKNOWN_ERROR = 22,
        DEVELOPMENT_CHEAT_ADD_GOLD_GEM__SUCCESS = 23,
        DEVELOPMENT_CHEAT_ADD_GOLD_GEM__UNKNOWN_ERROR = 24,
        DEVELOPMENT_CHEAT_ADD_REWARD_BOX__SUCCESS = 25,
        DEVELOPMENT_CHEAT_ADD_REWARD_BOX__UNKNOWN_ERROR = 26,

        UPDATE_NICKNAME__SUCCESS = 27,
        UPDATE_NICKNAME__UNKNOWN_ERROR = 28,
        UPDATE_NICKNAME__DUPLICATE_NICKNAME = 29,
        UPDATE_NICKNAME__UNUSABLE_NICKNAME = 30,

        SEARCH_PLAYER__SUCCESS = 31,
        SEARCH_PLAYER__UNKNOWN_ERROR = 32,
        SEARCH_PLAYER__NOT_FOUND = 33,

        GET_PLAYER_DATA__SUCCESS = 34,
        GET_PLAYER_DATA__UNKNOWN_ERROR = 35,
        GET_PLAYER_ADDITIONAL_DATA__SUCCESS = 36,
        GET_PLAYER_ADDITIONAL_DATA__UNKNOWN_ERROR = 37,
        GET_PLAYER_POST_DATA__SUCCESS = 38,
        GET_PLAYER_POST_DATA__UNKNOWN_ERROR = 39,
        /// <summary>
        /// NOT_EXIST_POST at 41 sits between SUCCESS and UNKNOWN_ERROR, so UNKNOWN_ERROR is not
        /// always SUCCESS plus one; look codes up by name.
        /// </summary>
        GET_PLAYER_POST_ITEM__SUCCESS = 40,
        GET_PLAYER_POST_ITEM__NOT_EXIST_POST = 41,
        GET_PLAYER_POST_ITEM__UNKNOWN_ERROR = 42,

        PRESET_REGISTER__SUCCESS = 43,
        PRESET_REGISTER__WRONG_PARAMETER = 44,
        PRESET_REGISTER__GRADE_LIMIT_OVER = 45,
        PRESET_REGISTER__UNKNOWN_ERROR = 46,

        GET_PLAYER_REWARD_BOX__SUCCESS = 47,
        GET_PLAYER_REWARD_BOX__WRONG_PARAMETER = 48,
        GET_PLAYER_REWARD_BOX__EMPTY_BOX = 49,
        GET_PLAYER_REWARD_BOX__UNKNOWN_ERROR = 50,

        GET_REWARD_BOX_ITEM__SUCCESS = 51,
        GET_REWARD_BOX_ITEM__INVALID_GEM_COST = 52,
        GET_REWARD_BOX_ITEM__INVALID_SLOT_INDEX = 53,
        GET_REWARD_BOX_ITEM__EMPTY_BOX = 54,
        GET_REWARD_BOX_ITEM__TIME_NOT_YET = 55,
        GET_REWARD_BOX_ITEM__NOT_ENOUGH_GEM = 56,
        GET_REWARD_BOX_ITEM__UNKNOWN_ERROR = 57,
        ACTIVE_REWARD_BOX__SUCCESS = 58,
        ACTIVE_REWARD_BOX__ALREADY_ACTIVE = 59,
        ACTIVE_REWARD_BOX__INVALID_SLOT_INDEX = 60,
        ACTIVE_REWARD_BOX__UNKNOWN_ERROR = 61,

        ITEM_UPGRADE__SUCCESS = 62,
        ITEM_UPGRADE__WRONG_PARAMETER = 63,
        ITEM_UPGRADE__NOT_EXITS_ITEM = 64,
        ITEM_UPGRADE__NOT_ENOUGH_MONEY = 65,
        ITEM_UPGRADE__NOT_ENOUGH_MATERIAL = 66,
        ITEM_UPGRADE__ALREADY_MAX_LEVEL = 67,
        ITEM_UPGRADE__UNKNOWN_ERROR = 68,

        PLAYER_TUTORIAL_SAVE__SUCCESS = 69,
        PLAYER_TUTORIAL_SAVE__UNKNOWN_ERROR = 70,

        START_MATCHING__SUCCESS = 71,
        START_MATCHING__UNKNOWN_ERROR = 72,
        START_MATCHING__NOT_MASTER = 73,
        START_MATCHING__ALREADY_MATCHING = 74,
        START_MATCHING__NOT_OPEN_SEASON = 75,
        START_MATCHING__ESCAPE_PANELTY = 76,
        START_MATCHING__GRADE_LIMIT_OVER = 77,
        START_MATCHING__NOT_AVAILABLE_GAME_MODE = 78,

        START_MATCHING_OTHER__SUCCESS = 79,
        START_MATCHING_OTHER__UNKNOWN_ERROR = 80,

        STOP_MATCHING__SUCCESS = 81,
        STOP_MATCHING__UNKNOWN_ERROR = 82,
        STOP_MATCHING__NOT_MATCHING = 83,
        /// <summary>
        /// ALREADY_COMPLETE_MATCHING is a separate outcome from NOT_MATCHING, so a stop request
        /// arriving after matching finished gets 84 rather than 83.
        /// </summary>
        STOP_MATCHING__ALREADY_COMPLETE_MATCHING = 84,
        
        STOP_MATCHING_OTHER__SUCCESS = 85,
        STOP_MATCHING_OTHER__UNKNOWN_ERROR = 86,

        COMPLETE_MATCHING__SUCCESS = 87,
        COMPLETE_MATCHING__UNKNOWN_ERROR = 88,

        INVITE_GROUP__SUCCESS = 89,
        INVITE_GROUP__UNKNOWN_ERROR = 90,
        INVITE_GROUP__ALREADY_GROUP = 91,
        INVITE_GROUP__NOT_FOUND_PLAYER = 92,
        INVITE_GROUP__INVITE_CAN_NOT_RECEIVE = 93,
        INVITE_GROUP__CURRENT_PANELTY_STATE = 94,

        BE_INVITED_GROUP__SUCCESS = 95,
        BE_INVITED_GROUP__UNKNOWN_ERROR = 96,
        BE_INVITED_GROUP__GROUP_MEMBER_FULL = 97,
        BE_INVITED_GROUP__LOGOUT_INVITE_PLAYER = 98,
        BE_INVITED_GROUP__INVITE_CAN_NOT_JOIN = 99,

        LEAVE_GROUP__SUCCESS = 100,
        LEAVE_GROUP__UNKNOWN_ERROR = 101,
        LEAVE_GROUP__NOT_IN_GROUP = 102,

        APPOINT_GROUP_MASTER__SUCCESS = 103,
        APPOINT_GROUP_MASTER__UNKNOWN_ERROR = 104,
        APPOINT_GROUP_MASTER__NOT_IN_GROUP = 105,
        /// <summary>
        /// PERMISSION_DENIED at 106 is the last explicit value in CGS_Result; each member below
        /// takes the previous value plus one.
        /// </summary>
        APPOINT_GROUP_MASTER__PERMISSION_DENIED = 106,

        /// <summary>
        /// With no initializer this is 107, UNKNOWN_ERROR 108, NO_HOSTS_AVAILABLE 109, and
        /// CREATE_CLAN__SUCCESS becomes 110; inserting, removing or reordering any member from here
        /// down shifts the number of every member after it, while the names written to JSON stay
        /// the same.
        /// </summary>
        START_INGAME__SUCCESS,
        START_INGAME__UNKNOWN_ERROR,
        START_INGAME__NO_HOSTS_AVAILABLE,

        CREATE_CLAN__SUCCESS,
        CREATE_CLAN__UNKNOWN_ERROR,
        CREATE_CLAN__ALREADY_JOINED_CLAN,
        CREATE_CLAN__DUPLICATE_CLAN_NAME,

        /// <summary>
        /// CREATE_CLAN takes 110 to 113, so SEARCH_CLAN__SUCCESS is 114, its UNKNOWN_ERROR 115, and
        /// GET_CLAN_INFO__SUCCESS 116.
        /// </summary>
        SEARCH_CLAN__SUCCESS,
        SEARCH_CLAN__UNKNOWN_ERROR,

        GET_CLAN_INFO__SUCCESS,
        GET_CLAN_INFO__UNKNOWN_ERROR,
        GET_CLAN_INFO__NOT_EXIST_CLAN,

        GET_CLAN_CHAT_LOG__SUCCESS,
        GET_CLAN_CHAT_LOG__UNKNOWN_ERROR,
        GET_CLAN_CHAT_LOG__NOT_JOINED_CLAN,

        APPLY_CLAN__SUCCESS,
        APPLY_CLAN__UNKNOWN_ERROR,
        APPLY_CLAN__NOT_EXIST_CLAN,
        APPLY_CLAN__ALREADY_JOINED_CLAN,
        APPLY_CLAN__ALREADY_APPLICANT,
        APPLY_CLAN__MAX_MEMBER,
        APPLY_CLAN__SCORE_CONDITION_NOT_ENOUGH,

        CANCEL_CLAN_APPLICATION__SUCCESS,
        CANCEL_CLAN_APPLICATION__UNKNOWN_ERROR,
        PROCESS_CLAN_APPLICATION__SUCCESS,
        PROCESS_CLAN_APPLICATION__UNKNOWN_ERROR,
        PROCESS_CLAN_APPLICATION__NOT_JOINED_CLAN,
        PROCESS_CLAN_APPLICATION__NOT_ENOUGH_AUTH,
        PROCESS_CLAN_APPLICATION__NOT_APPLICANT,
        PROCESS_CLAN_APPLICATION__MAX_MEMBER,

        LEAVE_CLAN__SUCCESS,
        LEAVE_CLAN__UNKNOWN_ERROR,
        LEAVE_CLAN__NOT_EXIST_CLAN,
        LEAVE_CLAN__NOT_JOINED_CLAN,
        LEAVE_CLAN__CAN_NOT_LEAVE_OWNER,

        WITHDRAW_CLAN__SUCCESS,
        WITHDRAW_CLAN__UNKNOWN_ERROR,
        WITHDRAW_CLAN__NOT_JOINED_CLAN,
        WITHDRAW_CLAN__NOT_ENOUGH_AUTH,
        WITHDRAW_CLAN__CAN_NOT_WITHDRAW_MYSELF,

        CHANGE_CLAN_AUTHORITY__SUCCESS,
        CHANGE_CLAN_AUTHORITY__UNKNOWN_ERROR,
        CHANGE_CLAN_AUTHORITY__NOT_JOINED_CLAN,
        CHANGE_CLAN_AUTHORITY__NOT_ENOUGH_AUTH,
        CHANGE_CLAN_AUTHORITY__MEMBER_NOT_FOUND,
        CHANGE_CLAN_AUTHORITY__ALREADY_OWNER,
        /// <summary>
        /// StringEnumConverter writes each member name exactly as spelled, so renaming any member,
        /// this one included, changes the JSON text a reader expects.
        /// </summary>
        CHANGE_CLAN_AUTHORITY__ALREAD_MIN_AUTHORITY,

        UPDATE_CLAN_NOTICE__SUCCESS,
        UPDATE_CLAN_NOTICE__UNKNOWN_ERROR,
        UPDATE_CLAN_NOTICE__NOT_JOINED_CLAN,
        UPDATE_CLAN_NOTICE__NOT_ENOUGH_AUTH,

        ADD_CLAN_SCORE__SUCCESS,
        ADD_CLAN_SCORE__UNKNOWN_ERROR,
        ADD_CLAN_SCORE__NOT_JOINED_CLAN,
        ADD_CLAN_SCORE__NOT_ENOUGH_AUTH,

        GET_REQUESTING_CARDS_LIST__SUCCESS,
        GET_REQUESTING_CARDS_LIST__UNKNOWN_ERROR,
        GET_REQUESTING_CARDS_LIST__NOT_JOINED_CLAN,
        GET_REQUESTING_CARDS_LIST__NOT_ENOUGH_AUTH,

        DONATE_CARD__SUCCESS,
        DONATE_CARD__UNKNOWN_ERROR,
        DONATE_CARD__DONATION_ENDS,
        DONATE_CARD__NOT_ENOUGH_CARD,
        DONATE_CARD__NOT_JOINED_CLAN,
        DONATE_CARD__NOT_ENOUGH_AUTH,
        DONATE_CARD__DONATE_COUNT_ERROR,
        /// <summary>
        /// MY_REQUEST is a donation outcome of its own, separate from the authority and card-count
        /// failures above it.
        /// </summary>
        DONATE_CARD__MY_REQUEST,

        REQUESTING_CARD__SUCCESS,
        REQUESTING_CARD__UNKNOWN_ERROR,
        REQUESTING_CARD__NOT_JOINED_CLAN,
        REQUESTING_CARD__NOT_ENOUGH_AUTH,
        REQUESTING_CARD__NOT_FOUND_ITEM,
        REQUESTING_CARD__NOT_REQUEST_ITEM,
        REQUESTING_CARD__NOT_YET_TIME,

        CHANGE_SKIN__SUCCESS,
        CHANGE_SKIN__UNKNOWN_ERROR,
        CHANGE_SKIN__NOT_FOUND_SKIN,
        CHANGE_SKIN__WRONG_PARAMETER,

        GET_PERSON_SHOP_LIST__SUCCESS,
        GET_PERSON_SHOP_LIST__UNKNOWN_ERROR,

        BUY_SHOP__SUCCESS,
        BUY_SHOP__UNKNOWN_ERROR,
        BUY_SHOP__NOT_ENOUGH_COST,
        BUY_SHOP__WRONG_PARAMETER,
        BUY_SHOP__REFRESH,
        BUY_SHOP__NOT_ENABLE_ITEM,
        BUY_SHOP__NOT_AVAILABLE,

        GOOGLE_INAPP_PURCHASE__SUCCESS,
        GOOGLE_INAPP_PURCHASE__UNKNOWN_ERROR,
        VERIFY_GOOGLE_BILLING__SUCCESS,
        VERIFY_GOOGLE_BILLING__UNKNOWN_ERROR,
        VERIFY_GOOGLE_BILLING__INVALID_RECEIPT_DATA,
        VERIFY_GOOGLE_BILLING__INVALID_PURCHASE_STATE,
        VERIFY_GOOGLE_BILLING__NOT_MATCHED_PACKAGE_NAME,
        VERIFY_GOOGLE_BILLING__NOT_EXISTS_PURCHASE_ID,
        VERIFY_GOOGLE_BILLING__NOT_EXISTS_SHOP_CODE,
        VERIFY_GOOGLE_BILLING__NOT_MATCHED_PRODUCT_ID,
        VERIFY_GOOGLE_BILLING__ALREADY_CONSUM,

        GET_SERVER_TIME__SUCCESS,
        GET_SERVER_TIME__UNKNOWN_ERROR,

        GET_CLAN_LIST__SUCCESS,
        GET_CLAN_LIST__UNKNOWN_ERROR,

        CHECK_SEASON__SUCCESS,
        CHECK_SEASON__UNKNOWN_ERROR,

        GET_CLAN_APPLICATION_LIST__SUCCESS,
        GET_CLAN_APPLICATION_LIST__UNKNOWN_ERROR,

        GET_PROFILE__SUCCESS,
        GET_PROFILE__UNKNOWN_ERROR,
        GET_PROFILE__NOT_FOUND,

        ESCAPE_GAME__SUCCESS,
        ESCAPE_GAME__UNKNOWN_ERROR,

        GET_FRIEND_INFO__SUCCESS,
        GET_FRIEND_INFO__UNKNOWN_ERROR,

        INVITE_FRIEND__SUCCESS,
        /// <summary>
        /// INVITE_FRIEND lists two ALREADY codes before UNKNOWN_ERROR, another block whose order
        /// differs from the SUCCESS, UNKNOWN_ERROR pattern, so offsets between blocks are not
        /// uniform.
        /// </summary>
        INVITE_FRIEND__ALREADY_INVITE,
        INVITE_FRIEND__ALREADY_FRIEND,
        INVITE_FRIEND__UNKNOWN_ERROR,
        INVITE_FRIEND__NOT_FOUND,
        INVITE_ANSWER_FRIEND__SUCCESS,
        INVITE_ANSWER_FRIEND__UNKNOWN_ERROR,
        INVITE_ANSWER_FRIEND__CANCEL_REQUEST,
        INVITE_ANSWER_FRIEND__MAX_FRIEND,
        INVITE_ANSWER_FRIEND__TARGET_MAX_FRIEND,
        CLOSE_FRIEND__SUCCESS,
        CLOSE_FRIEND__UNKNOWN_ERROR,

        UPDATE_CLAN_CONFIG__SUCCESS,
        UPDATE_CLAN_CONFIG__UNKNOWN_ERROR,
        UPDATE_CLAN_CONFIG__NOT_ENOUGH_AUTHORITY,
        UPDATE_CLAN_CONFIG__NOT_FOUND_CLAN,
        UPDATE_CLAN_CONFIG__MAX_MEMBER_OVER,

        CREATE_PUBLIC_GROUP__SUCCESS,
        CREATE_PUBLIC_GROUP__UNKNOWN_ERROR,
        CREATE_PUBLIC_GROUP__NOT_MASTER,
        CREATE_PUBLIC_GROUP__ALREADY_MATCHING,
        CREATE_PUBLIC_GROUP__PANELTY_STATE,
        CLOSE_PUBLIC_GROUP__SUCCESS,
        CLOSE_PUBLIC_GROUP__UNKNOWN_ERROR,
        CLOSE_PUBLIC_GROUP__NOT_GROUP,
        CLOSE_PUBLIC_GROUP__NOT_MASTER,
        CLOSE_PUBLIC_GROUP__NOT_PUBLIC,
		
		INVITE_CLAN__SUCCESS,
        INVITE_CLAN__UNKNOWN_ERROR,
        INVITE_CLAN__NOT_AUTHORITY,
        INVITE_CLAN__NOT_FOUND,
        INVITE_CLAN__ALREADY_INVITE,
        INVITE_CLAN__ALREADY_CLAN,

        GET_INVITE_CLAN_LIST__SUCCESS,
        GET_INVITE_CLAN_LIST__UNKNOWN_ERROR,

        GET_TARGET_CLAN_MEMBER__SUCCESS,
        GET_TARGET_CLAN_MEMBER__UNKNOWN_ERROR,

        CHANGE_PROFILE_ICON__SUCCESS,
        CHANGE_PROFILE_ICON__UNKNOWN_ERROR,

        GET_SEASON_REWARD__SUCCESS,
        GET_SEASON_REWARD__UNKNOWN_ERROR,
        GET_SEASON_REWARD__NOT_PLAY,
        GET_SEASON_REWARD__ALREAD_GET,
                
        GET_VIEW_SERVER_INFO__SUCCESS,
        GET_VIEW_SERVER_INFO__UNKNOWN_ERROR,
        GET_VIEW_SERVER_INFO__NOT_VALID_ROOMID,
        GET_VIEW_SERVER_INFO__NOT_AVAILABLE_HOST,
        GET_VIEW_SERVER_INFO__GAME_END,
		
		GET_REPLAY_LIST__SUCCESS,
        GET_REPLAY_LIST__UNKNOWN_ERROR,
        SAVE_REPLAY_DATA__SUCCESS,
        SAVE_REPLAY_DATA__UNKNOWN_ERROR,
        CHANGE_REPLAY_AUTO_SAVE__SUCCESS,
        CHANGE_REPLAY_AUTO_SAVE__UNKNOWN_ERROR,
        CHANGE_REPLAY_SHARE__SUCCESS,
        CHANGE_REPLAY_SHARE__UNKNOWN_ERROR,
        DELETE_REPLAY__SUCCESS,
        DELETE_REPLAY__UNKNOWN_ERROR,

		SAVE_OPTION__SUCCESS,
        SAVE_OPTION__UNKNOWN_ERROR,

		GET_RANK_LIST__SUCCESS,
        GET_RANK_LIST__UNKNOWN_ERROR,

        GET_CLAN_RANK_LIST__SUCCESS,
        GET_CLAN_RANK_LIST__UNKNOWN_ERROR,

        /// <summary>
        /// Appending after the last member is the only edit to the implicitly numbered part that
        /// leaves every existing number unchanged.
        /// </summary>
        DEVELOPMENT_CHEAT_LEVEL_UP__SUCCESS,
        DEVELOPMENT_CHEAT_LEVEL_UP__UNKNOWN_ERROR,

        DEVELOPMENT_CHEAT_CHANGE_ELOSCORE__SUCCESS,
        DEVELOPMENT_CHEAT_CHANGE_ELOSCORE__UNKNOWN_ERROR,
    }

    // Define.h > Result, Constellation 동기화
    // Packet.xml 기반
    [JsonConverterAttribute(typeof(StringEnumConverter))]
    public enum ELRATIA_Result {
        /// <summary>
        /// As in CGS_Result, 0 is SESSION_CLOSE__ON_DISCONNECT_COMPLETE, so default(ELRATIA_Result)
        /// reads as a completed disconnect rather than a success.
        /// </summary>
        SESSION_CLOSE__ON_DISCONNECT_COMPLETE = 0,
        SESSION_CLOSE__INVALID_PACKET_TYPE = 1,
        SESSION_CLOSE__INVALID_DATA = 2,
        SESSION_CLOSE__INVALID_SEQUENCE = 3,
        SESSION_CLOSE__SERVER_NOT_READY = 4,
        SESSION_CLOSE__CONCURRENT_LIMIT = 5,
        SESSION_CLOSE__DUPLICATE_LOGIN = 6,
        SESSION_CLOSE__WARN = 7,
        SESSION_CLOSE__CHAT_FLOODED = 8,
        SESSION_CLOSE__SERVER_SHUT_DOWN = 9,
        SESSION_CLOSE__ACCOUNT_BLOCKED = 10,

        /// <summary>
        /// Action codes start at 11 right after the shared session-close block, so the same number
        /// means different things per enum: 11 is CAST_ACTION__SUCCESS here but
        /// DEVELOPMENT_START_MATCHING__SUCCESS in CGS_Result; a raw number must be read with its
        /// enum.
        /// </summary>
        CAST_ACTION__SUCCESS = 11,
        CAST_ACTION__UNKNOWN_ERROR = 12,
        CAST_ACTION__TRY_ACQUIRE = 13,
        CAST_ACTION__FAIL_AUTHORITY = 14,
        CAST_ACTION__FAIL_COOLTIME = 15,

        CANCEL_ACTION__SUCCESS = 16,
        /// <summary>
        /// CANCEL_ACTION places AREADY_USED at 17 before UNKNOWN_ERROR at 18, unlike the other
        /// action blocks.
        /// </summary>
        CANCEL_ACTION__AREADY_USED = 17,
        CANCEL_ACTION__UNKNOWN_ERROR = 18,
        CANCEL_ACTION__FIND_ACTION = 19,

        USE_ACTION__SUCCESS = 20,
        USE_ACTION__UNKNOWN_ERROR = 21,
        USE_ACTION__FIND_ACTION = 22,
        USE_ACTION__FAIL_AUTHORITY = 23,
        USE_ACTION__FAIL_ACTIVATE = 24,
        USE_ACTION__FAIL_COOLTIME = 25,
        USE_ACTION__FAIL_STATE = 26,
        USE_ACTION__FIND_ACTOR = 27,
        USE_ACTION__FAIL_DISTANCE = 28,
        USE_ACTION__FAIL_DEAD = 29,
        USE_ACTION__FAIL_ALIVE = 30,

        EXECUTE_COMMAND__SUCCESS = 31,
        EXECUTE_COMMAND__UNKNOWN_ERROR = 32,
        EXECUTE_COMMAND__FIND_ACTION = 33,
        EXECUTE_COMMAND__FIND_COMMAND = 34,
        EXECUTE_COMMAND__FAIL_STATE = 35,

        FINISH_ACTION__SUCCESS = 36,
        FINISH_ACTION__UNKNOWN_ERROR = 37,
        FINISH_ACTION__FIND_ACTION = 38,

        /// <summary>
        /// All values here are explicit; a member appended without an initializer would take 46.
        /// </summary>
        PICK_MAPOBJECT__FIND_MAPOBJECT = 39,
        PICK_MAPOBJECT__FAIL_HP = 40,
        PICK_MAPOBJECT__FAIL_COOLTIME = 41,
        PICK_MAPOBJECT__FAIL_DISTANCE = 42,
        PICK_MAPOBJECT__FAIL_FULL_GEAR = 43,
        PICK_MAPOBJECT__TAKE_ANOTHER_PLAYER = 44,
        PICK_MAPOBJECT__NOT_PICK_STATE = 45,
     }

    // Packet.xml/H 기반
    [JsonConverterAttribute(typeof(StringEnumConverter))]
    public enum ACTOR_TYPE : byte {
        /// <summary>
        /// Backed by byte, so any value from 0 to 255 can be cast in without an exception, and a
        /// value outside 0–3 becomes an unnamed ACTOR_TYPE; NONE at 0 is what an unset field holds.
        /// </summary>
        NONE = 0,
        PLAYER = 1,
        AI = 2,
        SPECTATOR = 3,
    }

    // Packet.xml/H 기반
    [JsonConverterAttribute(typeof(StringEnumConverter))]
    public enum ACTOR_ROOM_STATE : byte {
        /// <summary>
        /// States run 0 to 7, with NONE as the default and LEAVE as the highest value.
        /// </summary>
        NONE = 0,
        WAIT = 1,
        READY = 2,
        INTRUSION = 3,
        LOADING = 4,
        LOADING_COMPLETED = 5,
        PLAYING = 6,
        LEAVE = 7,
    };

    // Packet.h 기반
    public enum BOX_SLOT : byte {
        /// <summary>
        /// No initializers, so FREE_SLOT_1 is 0, MEDAL_SLOT 2, SLOT1 3 and SLOT4 6, making MAX 7,
        /// the count of slots before it and usable as an array length or exclusive loop bound; a
        /// slot added before MAX keeps that true. Without StringEnumConverter, Json.NET writes
        /// these as numbers by default.
        /// </summary>
        FREE_SLOT_1,
        FREE_SLOT_2,
        MEDAL_SLOT,
        SLOT1,
        SLOT2,
        SLOT3,
        SLOT4,
        MAX,
    };

    // Packet.h 기반
    [JsonConverterAttribute(typeof(StringEnumConverter))]
    public enum CHAT_TYPE : byte {
        /// <summary>
        /// Out-of-game kinds occupy 1–3 and in-game kinds 4–5.
        /// </summary>
        NONE = 0,
        OUT_GAME_GROUP = 1,
        OUT_GAME_READY_ROOM_ALL = 2,
        OUT_GAME_READY_ROOM_OUR = 3,
        IN_GAME_ALL = 4,
        IN_GAME_OUR = 5,
    }

    // xml 에 문서 있음
    [JsonConverterAttribute(typeof(StringEnumConverter))]
    public enum CLAN_AUTHORITY : byte {
        /// <summary>
        /// With StringEnumConverter, JSON carries OWNER, CO_OWNER or STAFF as text rather than 1–3,
        /// and an authority left unset is written as NONE.
        /// </summary>
        NONE = 0,
        OWNER = 1,
        CO_OWNER = 2,
        STAFF = 3,
    }

    // Packet.h 기반
    [JsonConverterAttribute(typeof(StringEnumConverter))]
    public enum CLAN_SYNC_TYPE : byte {
        /// <summary>
        /// Types run 0 to 8, covering chat, membership changes, presence and card requests or gifts
        /// in one enum.
        /// </summary>
        NONE = 0,
        CHAT = 1,
        JOIN = 2,
        LEAVE = 3,
        WITHDRAW = 4,
        CONNECT = 5,
        DISCONNECT = 6,
        REQUEST_CARD = 7,
        CARD_GIFT = 8,
    }

    // Packet.h 기반
    // 서버사이드에 없음;;
    [JsonConverterAttribute(typeof(StringEnumConverter))]
    public enum DAMAGE_TYPE : byte {
        /// <summary>
        /// Values are sequential, not bit flags, and the enum has no Flags attribute:
        /// BACK_AND_HEAD_SHOT is its own member 14, while BACK_SHOT 13 OR SHOT_HEAD 4 gives 13, not
        /// 14.
        /// </summary>
        NONE = 0,
        SHOT_OBJECT = 1,
        SHOT_BODY = 2,
        SHOT_UPPER_BODY = 3,
        SHOT_HEAD = 4,
        KNIFE_BODY = 5,
        KNIFE_HEAD = 6,
        GRENADE_FULL = 7,
        GRENADE_HALF = 8,
        STUN = 9,
        SHOT_SHOTGUN = 10,
        FLASH = 11,
        POISON = 12,
        BACK_SHOT = 13,
        BACK_AND_HEAD_SHOT = 14,
    }

    // Packet.h 기반
    [JsonConverterAttribute(typeof(StringEnumConverter))]
    public enum FLAG_STATE : byte {
        /// <summary>
        /// Values run 0 to 5 with NONE as the default.
        /// </summary>
        NONE = 0,
        HOME = 1,
        DROPPED = 2,
        ENEMY = 3,
        INIT = 4,
        TUCH_DOWN = 5,
    }
    
    // xml 에 문서(GAME_DEFINE)에 있음
    [JsonConverterAttribute(typeof(StringEnumConverter))]
    public enum GAME_DEFINE : byte {
        /// <summary>
        /// These members are counts rather than states: MAX_HALF_PLAYER 4 is half of MAX_PLAYER 8,
        /// and code reads them by casting, e.g. (int)GAME_DEFINE.MAX_PLAYER is 8; serialized
        /// through StringEnumConverter they appear as names, not numbers.
        /// </summary>
        MAX_HALF_PLAYER = 4,
        MAX_PLAYER = 8,
    }

    // DEBUG 전용
    [JsonConverterAttribute(typeof(StringEnumConverter))]
    public enum GAME_RESULT : byte {
        /// <summary>
        /// Implicit values 0 to 3, so NONE is the default and WIN is 1.
        /// </summary>
        NONE,
        WIN,
        LOSE,
        DRAW,
    }
}
