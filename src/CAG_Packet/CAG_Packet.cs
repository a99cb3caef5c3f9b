using Newtonsoft.Json;

namespace CAG_Packet
{
    /// <summary>
    /// A one-member enum used as a named integer constant; read it with a cast to int (231).
    /// </summary>
    public enum CAG_Protocol_Version
    {
        value = 231
    };

    /// <summary>
    /// StringEnumConverter makes Json.NET write and read member names, not numbers. Renaming a
    /// member changes the text on the wire, and an unknown name fails to deserialize.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum CAG_Protocol
    {
        /// <summary>
        /// CAG_START is 0, C_AG_CHECK_VERSION 1 and C_AG_KEEP_ALIVE 2, all implicit.
        /// </summary>
        CAG_START,              //일단 0으로 정의함

        C_AG_CHECK_VERSION,       //버젼 체크
        C_AG_KEEP_ALIVE,          //keep alive

        /// <summary>
        /// Pinned to 100, so the login requests run 100 to 106 (C_AG_HOST_CLOSE).
        /// </summary>
        C_AG_NICKNAME_LOGIN = 100,      //닉네임 로그인 요청
        C_AG_FIREBASE_LOGIN,            //파이어베이스 로그인 요청
        C_AG_LINK_FIREBASE_ACCOUNT,     //파이어베이스 계정 연결 요청
        C_AG_GAME_LOGIN,                //실제 게임 서버로 로그인
        C_AG_GAME_CLOSE,                //실제 게임 서버에서 나감
        C_AG_HOST_LOGIN,                //옵저버 방 연동
        C_AG_HOST_CLOSE,                //옵저버 종료


        //서버 요청
        AG_C_CHECK_VERSION = 5000,  //버전 체크에 대응하는 응답
        AG_C_KEEP_ALIVE,            //게임 서버로 전달할 keep alive
        AG_C_SESSION_KICKED,        //강퇴

        /// <summary>
        /// Login replies run 5100 to 5104. C_AG_GAME_CLOSE and C_AG_HOST_CLOSE have no reply
        /// listed.
        /// </summary>
        AG_C_NICKNAME_LOGIN = 5100, //닉네임 로그인에 대응하는 응답
        AG_C_FIREBASE_LOGIN,        //파이어베이스 로그인에 대응하는 응답
        AG_C_LINK_FIREBASE_ACCOUNT, //파이어베이스 계정 연결에 대응하는 응답
        AG_C_GAME_LOGIN,            //실제 게임 서버의 로그인 응답
        AG_C_HOST_LOGIN,            //옵저버 로그인

        /// <summary>
        /// CAG_END follows on implicitly as 5105. Members added before it push it up.
        /// </summary>
        CAG_END
    }

    /// <summary>
    /// This enum has no string converter, so these codes travel as numbers. Inserting a member
    /// shifts every code after it.
    /// </summary>
    public enum CAG_Status_Info
    {
        /// <summary>
        /// TIMEOUT_STATUS is 0. Result codes start above RESULT_STATUS_ZONE.
        /// </summary>
        TIMEOUT_STATUS,

        //실패들
        RESULT_STATUS_ZONE = 0x00010000,

        /* 버전 체크 */
        CHECK_VERSION__SUCCESS,                 //성공
        CHECK_VERSION__UNKNOWN_ERROR,           //알 수 없는 오류
        CHECK_VERSION__INVALID_PROTOCOL_VERSION,//프로토콜이 다릅니다.
        
        /* 세션제거 */
        SESSION_KICKED__NOT_LOGIN,      //로그인 하지 않음(처리되지 않음)	
        SESSION_KICKED__INVALID_PACKET_TYPE,//잘못된 패킷 형식
        SESSION_KICKED__INVALID_DATA, //잘못된 데이터
        SESSION_KICKED__INVALID_SEQUENCE, //로그인하는 도중 다른 Protocol 이 들어올 경우
        SESSION_KICKED__SERVER_NOT_READY, //서버가 준비되지 않았을 경우
        SESSION_KICKED__CONCURRENT_LIMIT, //서버의 동시 접속 수가 초과될 경우("동시 접속 수가 초과되어 연결을 종료합니다.")
        SESSION_KICKED__DUPLICATE_LOGIN,  //중복 로그인("다른 PC에서 접속하여 연결을 종료합니다.")
        SESSION_KICKED__WARN,             //운영자에 의해 경고를 받았을 경우
        SESSION_KICKED__CHAT_FLOODED,     //채팅 도배
        SESSION_KICKED__SERVER_SHUT_DOWN, //점검에 의해 연결을 종료합니다.
        SESSION_KICKED__ACCOUNT_BLOCKED,  //운영자에 의해 차단된 계정이므로 종료합니다.
        SESSION_KICKED__ADMIN_EDITING,    //운영자 작업 중, 잠시 후 접속해주시기 바랍니다.
        SESSION_KICKED__CUSTOM_MESSAGE,

        /* 로그인 */
        // 닉네임 로그인
        NICKNAME_LOGIN__SUCCESS,              //성공
        NICKNAME_LOGIN__UNKNOWN_ERROR,        //알 수 없는 오류
        NICKNAME_LOGIN__INVALID_ACCESSKEY,    //잘못된 엑세스키 입니다.
        NICKNAME_LOGIN__UNACCEPTABLE_IP,      //잘못된 접속 IP 입니다.
        NICKNAME_LOGIN__NOT_EXISTS_PLAYER,    //존재하지 않는 유저입니다.

        // 파이어 베이스 로그인
        FIREBASE_LOGIN__SUCCESS,              // 성공
        FIREBASE_LOGIN__UNKNOWN_ERROR,        // 알 수 없는 오류
        FIREBASE_LOGIN__AUTHENTICATION_FAIL,  // 인증 실패
        FIREBASE_LOGIN__INSPECT,              // 점검
        FIREBASE_LOGIN__BLOCK,                // 차단

        // 계정 연동
        LINK_FIREBASE_ACCOUNT__SUCCESS,            // 성공
        LINK_FIREBASE_ACCOUNT__UNKNOWN_ERROR,      // 알수없는 오류
        LINK_FIREBASE_ACCOUNT__ALREADY_LINKED,     // 이미 연결된 계정입니다.
        LINK_FIREBASE_ACCOUNT__AUTHENTICATION_FAIL,// 인증 실패
        LINK_FIREBASE_ACCOUNT__EXPIRE_ID_TOKEN,    // 토큰 유효기간 지난 토큰
        
        // 게임 로그인
        GAME_LOGIN__SUCCESS,                  //성공
        GAME_LOGIN__UNKNOWN_ERROR,            //알 수 없는 오류
        GAME_LOGIN__DATA_LOAD_FAIL,           //유저 데이터 로드 실패(치트하지 않는이상 서버 문제)
        GAME_LOGIN__NEW_ACCOUNT,              //새 계정
        GAME_LOGIN__INVALID_GAME_TOKEN,       //watch 숫자 이상함.
        GAME_LOGIN__EXPIRE_ID_TOKEN,          //토큰 유효기간 지난 토큰

        // 방 로그인(옵저버)
        HOST_LOGIN__SUCCESS,        // 성공
        HOST_LOGIN__UNKNOWN_ERROR,  // 알 수 없는 오류
        HOST_LOGIN__INVALID_GAME_TOKEN,    // 옵저버 숫자 이상함.
        HOST_LOGIN__EXPIRE_ID_TOKEN,// 토큰 유효기간 지난 토큰
        HOST_LOGIN__NOT_EXIST_ROOM, // 방이 없음. 
        HOST_LOGIN__NOT_EXIST_PLAYER, // 게임정보 안받아왔는데 게임 시작시 나오는 오류.
        HOST_LOGIN__GAME_END,       // 방 게임 종료
        HOST_LOGIN__NOT_ALLOW_SPECTATOR, // 옵저버가 허용하지 않음.
        HOST_LOGIN__LIMIT_SPECTATOR // 1000 넘어서면 막아버림
    }

    // 에이전트의 글로벌 핸들러
    public interface AG_C_Global_ReceiveHandle
    {
        void Handle_AG_C_KEEP_ALIVE(PKT_AG_C_KEEP_ALIVE pkt);
        void Handle_AG_C_SESSION_KICKED(PKT_AG_C_SESSION_KICKED pkt);
    }

    // 에이전트 핸들러
    public interface AG_C_ReceiveHandle
    {
        void Handle_AG_C_KEEP_ALIVE(PKT_AG_C_KEEP_ALIVE pkt);
        void Handle_AG_C_SESSION_KICKED(PKT_AG_C_SESSION_KICKED pkt);
    }
}
