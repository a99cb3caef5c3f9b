using Newtonsoft.Json;

namespace CGS_Packet
{
    /// <summary>
    /// A one-member enum used as a named integer constant; read it with a cast to int (673).
    /// </summary>
    public enum CGS_Protocol_Version
    {
        value = 673
    };

    /// <summary>
    /// Names, not numbers, go over JSON via StringEnumConverter. Renaming a member breaks the match
    /// with the other side even if its value is unchanged.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum CGS_Protocol
    {
        /// <summary>
        /// Client requests sit in 10000 to 19999 and server messages from 20000. CGS_START is
        /// 10000, so C_GS_PING is 10001.
        /// </summary>
        CGS_START = 10000,
        /* 클라이언트 요청 */
        C_GS_PING,                       //핑 전송...

        /* 임시 */
        C_GS_DEVELOPMENT_START_MATCHING = 10050,//자동매칭...(연습게임에서도 쓰고 있음)
        C_GS_DEVELOPMENT_CHEAT_ADD_ITEM,        //아이템 추가(치트)
        C_GS_DEVELOPMENT_CHEAT_NEW_PRESET,      //덱 추가(치트)
        C_GS_DEVELOPMENT_CHEAT_ADD_GOLD_GEM,
        C_GS_DEVELOPMENT_CHEAT_ADD_REWARD_BOX,  //보상쿠폰 추가(치트)
        C_GS_DEVELOPMENT_CHEAT_LEVEL_UP,        //아이템 레벨업 (치트)
        C_GS_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE, //엘로스코어 변경(치트)
        /* 기능 */
        C_GS_UPDATE_NICKNAME = 10100,           //닉네임 변경 요청...
        C_GS_SEARCH_PLAYER,                     //해당 닉네임으로 유저 검색 요청
        C_GS_GET_PLAYER_DATA,                   //기본정보 가져오기
        C_GS_GET_PLAYER_ADDITIONAL_DATA,        //추가정보 가져오기 ... (캐시..)
        C_GS_GET_PLAYER_POST_DATA,              //우편 가져오기..
        C_GS_GET_PLAYER_POST_ITEM,
        C_GS_PRESET_REGISTER,                   //덱등록...
        C_GS_GET_PLAYER_REWARD_BOX,             //보상쿠폰 UID만 가져오기..
        C_GS_GET_REWARD_BOX_ITEM,               //보상쿠폰 아이템 정보 가져오기..
        C_GS_ACTIVE_REWARD_BOX,                 //보상쿠폰 동작..
        C_GS_ITEM_UPGRADE,                      //카드 강화 요청...
        C_GS_PLAYER_TUTORIAL_SAVE,              //튜토리얼 진행 저장...
        /* 자동매칭 */
        C_GS_START_MATCHING,                    //자동매칭 요청...
        C_GS_STOP_MATCHING,                     //자동매칭 중지 요청...

        /* 그룹 */
        C_GS_INVITE_GROUP,      //그룹 초대 요청.
        C_GS_BE_INVITED_GROUP,  //초대받은 유저의 초대응답.
        C_GS_APPOINT_GROUP_MASTER,      //그룹 마스터 지정.    
        C_GS_LEAVE_GROUP,       //그룹 나가기.
        C_GS_WAITROOM_CHANGE_ITEM,//대기방 다른 아이템 장착.
        C_GS_WAITROOM_PRESET_CHANGE,//대기방 다른 덱 장착.
        C_GS_WAITROOM_READY,       //대기방 Ready 상태.
        C_GS_WAITROOM_CANCEL_READY, //대기방 Ready 상태 해제.

        /* 클랜 */
        C_GS_CREATE_CLAN = 10122,               //클랜 생성
        C_GS_SEARCH_CLAN,                       //클랜 찾기
        C_GS_GET_CLAN_INFO,                     //클랜 정보
        C_GS_GET_CLAN_CHAT_LOG,					//클랜 대화로그 가져오기
        C_GS_APPLY_CLAN,                        //클랜 가입 요청
        C_GS_CANCEL_CLAN_APPLICATION,			//클랜 가입 요청 취소
        C_GS_PROCESS_CLAN_APPLICATION,          //클랜 가입 요청 처리
        C_GS_LEAVE_CLAN,                        //클랜 탈퇴
        C_GS_WITHDRAW_CLAN,                     //클랜 가입 요청 취소
        C_GS_CHANGE_CLAN_AUTHORITY,             //클랜 권한 수정
        C_GS_UPDATE_CLAN_NOTICE,                //클랜 설명 변경
        C_GS_ADD_CLAN_SCORE,                    //클랜 점수 추가 (임시)
        C_GS_CLAN_CHAT_MESSAGE,					//클랜 채팅 내용 전달
        C_GS_GET_REQUESTING_CARDS_LIST,         //인게임덱에 요청중인 카드 데이터 가져오기
        C_GS_DONATE_CARD,                       //클랜원이 요청한 카드 보내기
        C_GS_REQUESTING_CARD,                   //클랜에 내가 원하는 카드 요청
        C_GS_TAKE_REQUEST_CARD,                 //클랜에 클랜원들이 요청했던 모든 카드 지급
        C_GS_CHANGE_SKIN,                       //오브젝트 스킨 변경 확인.
        C_GS_GET_PERSON_SHOP_LIST,              //개인상점 목록 가져오기
        C_GS_BUY_SHOP,                          //상점에서 구입한다.
        C_GS_GOOGLE_INAPP_PURCHASE,             //구글 인앱 상품 구입 하였다.
        C_GS_VERIFY_GOOGLE_BILLING,             //구글 인앱 3NDA verify 요청
        C_GS_GET_SERVER_TIME,                   //서버 시간 요청.
        C_GS_GET_CLAN_LIST,                     //클랜 목록 요청
        C_GS_GET_CLAN_APPLICATION_LIST,         //클랜가입 요청 리스트 요청.
        C_GS_CHECK_SEASON,                      //계절확인
        C_GS_GET_PROFILE,                       //프로필정보(업적) 확인.
        C_GS_ESCAPE_GAME,                       //일정 횟수 이상 inGame 게임 포기 시 Elo Score 초기화 요청.
        C_GS_RECOMMAND_FRIEND_LIST,             //친구 추천 리스트.
        C_GS_GET_FRIEND_INFO,                   //친구 정보 요청.
        C_GS_INVITE_FRIEND,                     //친구 초대 요청.
        C_GS_INVITE_ANSWER_FRIEND,              //친구 초대 받은 유저의 응답.
        C_GS_CLOSE_FRIEND,                      //친구 종료 요청.
        C_GS_UPDATE_CLAN_CONFIG,                //클랜 환경설정 변경 요청.
        C_GS_CREATE_PUBLIC_GROUP,               //그룹 파티 열기 요청.
        C_GS_CLOSE_PUBLIC_GROUP,                //그룹 파티 닫기 요청.
        C_GS_INVITE_CLAN,                       //클랜원 초대 요청.
        C_GS_GET_INVITE_CLAN_LIST,              //초대 클랜원 목록 불러오기.
        C_GS_CHAT,                              //채팅.
        C_GS_GET_TARGET_CLAN_MEMBER,            //확인할 클랜원 정보 불러오기.
        C_GS_GET_SEASON_REWARD,                 //시즌 보상 받기.
        C_GS_CHANGE_PROFILE_ICON,               //프로필 아이콘 변경.
        C_GS_GET_VIEW_SERVER_INFO,              //옵저버 정보 (초기화)
        C_GS_GET_REPLAY_LIST,                   //리플레이 목록 가져오기.
        C_GS_SAVE_REPLAY_DATA,                  //리플레이 데이터 저장.
        C_GS_CHANGE_REPLAY_AUTO_SAVE,           //리플레이 auto save
        C_GS_CHANGE_REPLAY_SHARE,               //리플레이 공유 on off
        C_GS_DELETE_REPLAY,						//별로저장되어있는 리플레이.
        C_GS_SAVE_OPTION,                       //옵션을 저장.
        C_GS_GET_RANK_LIST,                      //랭킹 정보
        C_GS_GET_CLAN_RANK_LIST,				//클랜 랭킹 정보

        /* 서버 응답 */
        GS_C_SESSION_CLOSE = 20000,             //서버에서 클라이언트로 세션을 닫음
				GS_C_PING,              //핑
        /* 개발임시 */
   	    GS_C_DEVELOPMENT_START_MATCHING = 20050,    //자동매칭 응답...(연습게임에서도 쓰고 있음)...
        GS_C_DEVELOPMENT_CHEAT_ADD_ITEM,            //아이템 추가(치트) 응답...
        GS_C_DEVELOPMENT_CHEAT_NEW_PRESET,          //덱 추가(치트) 응답...
        GS_C_DEVELOPMENT_CHEAT_ADD_GOLD_GEM,        //선물상자에 보낸다!
        GS_C_DEVELOPMENT_CHEAT_ADD_REWARD_BOX,      //보상쿠폰 추가(치트) 응답...
        /* 기능 */
        GS_C_UPDATE_NICKNAME = 20100,           //닉네임 변경 응답...
        GS_C_SEARCH_PLAYER,                     //검색 플레이어 정보 응답
        GS_C_GET_PLAYER_DATA,                   //기본정보 가져오기(기본정보만 다 따로 분류해서..) 응답...
        GS_C_GET_PLAYER_ADDITIONAL_DATA,        //추가정보 가져오기 ...(캐시..) 응답...
        GS_C_GET_PLAYER_POST_DATA,              //우편 가져오기 응답...
        GS_C_GET_PLAYER_POST_ITEM,
        GS_C_PRESET_REGISTER,                   //덱등록...
        GS_C_GET_PLAYER_REWARD_BOX,             //보상쿠폰 UID만 가져오기..
        GS_C_GET_REWARD_BOX_ITEM,               //보상쿠폰 아이템 정보 가져오기..
        GS_C_ACTIVE_REWARD_BOX,                 //보상쿠폰 동작..
        GS_C_ITEM_UPGRADE,                      //카드 강화 응답
        GS_C_PLAYER_TUTORIAL_SAVE,              //튜토리얼 진행 저장...
        GS_C_START_MATCHING,                    //방 생성 응답...
        GS_C_START_MATCHING_OTHER,              //매칭 시도 상대방 정보 (Alert로 처리)
        GS_C_STOP_MATCHING,                     //방 파기 응답...
        GS_C_STOP_MATCHING_OTHER,               //매칭 취소 상대방 정보 (Alert로 처리)
        GS_C_COMPLETE_MATCHING,                 //매칭 완료 상대방 정보(Alert로 처리*프로젝션 필요*)
        GS_C_INVITE_GROUP,                      //그룹 초대 요청
        GS_C_INCOMING_BE_INVITED_GROUP,         //초대받은 유저의 초대응답.
        GS_C_BE_INVITED_GROUP,                  //요청 결과를 받는다. 초대된 유저만 받는다.
        GS_C_LEAVE_GROUP,                       //그룹 나가기.
        GS_C_APPOINT_GROUP_MASTER,              //그룹 마스터 지정.               
        GS_C_CHANGED_GROUP_MASTER,              //마스터가 변경 됨.
        GS_C_ENTER_GROUP_MEMBER,                //멤버가 들어온다.
        GS_C_LEAVE_GROUP_MEMBER,                //멤버가 나간다.
        GS_C_WAITROOM_CHANGE_ITEM,              //대기방 다른 아이템 장착.
        GS_C_WAITROOM_PRESET_CHANGE,            //대기방 다른 덱 장착.
        GS_C_WAITROOM_READY,                    //대기방 Ready 상태.
        GS_C_WAITROOM_CANCEL_READY,             //대기방 Ready 상태 해제.
        GS_C_START_INGAME,                      //인게임 Scene 변경 직전에 준비.
        /* 클랜 */
        GS_C_CREATE_CLAN = 20130,				//클랜 생성
        GS_C_SEARCH_CLAN,                       //클랜 찾기
        GS_C_GET_CLAN_INFO,						//클랜 정보 요청
        GS_C_GET_CLAN_CHAT_LOG,					//클랜 대화로그 가져오기
        GS_C_APPLY_CLAN,                        //클랜 가입 요청
        GS_C_CANCEL_CLAN_APPLICATION,			//클랜 가입 요청 취소
        GS_C_PROCESS_CLAN_APPLICATION,          //클랜 가입 요청 처리
        GS_C_LEAVE_CLAN,                        //클랜 탈퇴
        /// <summary>
        /// The request with this name sits next to C_GS_LEAVE_CLAN. Pair a request with its reply
        /// by name, not by value.
        /// </summary>
        GS_C_WITHDRAW_CLAN,                     //클랜 강제퇴장
        GS_C_CHANGE_CLAN_AUTHORITY,             //클랜 권한 수정
        GS_C_UPDATE_CLAN_NOTICE,                //클랜 설명 변경
        GS_C_ADD_CLAN_SCORE,                    //클랜 점수 추가 (임시)
        GS_C_GET_REQUESTING_CARDS_LIST,         //인게임덱에 요청중인 카드 데이터 가져오기
        GS_C_DONATE_CARD,                       //클랜원이 요청한 카드 보내기
        GS_C_REQUESTING_CARD,                   //클랜에 내가 원하는 카드 요청
        GS_C_CARDS_RECEIVED,                    //클랜에 내가 요청한 카드가 들어왔습니다.
        GS_C_NEW_REQUESTING_CARD,               //클랜에 요청된 카드 추가
        GS_C_CLAN_CHAT_MESSAGE,					//클랜 채팅 내용 전달
        GS_C_CHANGE_SKIN,                       //오브젝트 스킨 변경 확인.
        GS_C_GET_PERSON_SHOP_LIST,              //개인상점 목록 가져오기
        GS_C_BUY_SHOP,                          //상점에서 구입한다.
        GS_C_GOOGLE_INAPP_PURCHASE,             //구글 인앱 상품 구입 하였다.
        GS_C_VERIFY_GOOGLE_BILLING,             //구글 인앱 3NDA verify 응답
        GS_C_GET_SERVER_TIME,                   //서버 시간 알려줌.
        GS_C_GET_CLAN_LIST,                     //클랜 리스트 결과.
        GS_C_APPLY_CLAN_APPLICATION_RESULT,     //클랜 가입 요청 결과.
        GS_C_CHECK_SEASON,                      //계절확인
        GS_C_GET_CLAN_APPLICATION_LIST,         //클랜가입 요청 리스트 요청.
        GS_C_GET_PROFILE,                       //프로필정보(업적) 확인.
        GS_C_ESCAPE_GAME,                       //일정 횟수 이상 inGame 게임 포기 시 Elo Score 초기화 요청.
        GS_C_SOCIAL_ELO_SCORE_SYNC,             //채팅탭에 EloScore가 표시 됨으로 SYNC.
        GS_C_RECOMMAND_FRIEND_LIST,             //친구 추천리스트 응답.
        GS_C_GET_FRIEND_INFO,                   //친구 정보 응답.
        GS_C_INVITE_FRIEND,                     //친구 초대 요청 응답.
        GS_C_BE_INVITE_FRIEND,                  //친구 초대 요청 받은 ...
        GS_C_INVITE_ANSWER_FRIEND,              //친구 초대 요청 받은 유저의 응답.
        GS_C_CLOSE_FRIEND,                      //친구 종료 요청 응답.
        GS_C_SYNC_CONNECT_STATE_FRIEND,         //친구 연결상태정보.
        GS_C_INVITE_ACCEPT_FRIEND,              //친구 초대 승낙 확인응답.
        GS_C_UPDATE_CLAN_CONFIG,                //클랜 환경설정 변경 요청.
        GS_C_SYNC_CHANGE_CLAN_AUTHORITY,        //클랜 직위변경 SYNC.
        GS_C_CREATE_PUBLIC_GROUP,               //그룹 파티 열기 응답.
        GS_C_CLOSE_PUBLIC_GROUP,                //그룹 파티 닫기 응답.
        GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP,     //그룹 파티 생성메세지 (클랜채팅탭).
        GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP,   //그룹 파티 생성메세지 (친구채팅탭).
        GS_C_SYNC_CLAN_PUBLIC_GROUP,            //그룹 파티 생성, 취소 SYNC(클랜소속 유저)
        GS_C_SYNC_FRIEND_PUBLIC_GROUP,          //그룹 파티 생성, 취소 SYNC(친구 유저)
        GS_C_END_SEASON,                        //시즌종료.
        GS_C_NEW_SEASON,                        //시즌시작.
        GS_C_BE_DEPORTED_CLAN,                  //강제 추방 응답.
        GS_C_INVITE_CLAN,                       //클랜원 초대 응답.
        GS_C_SYNC_INVITE_CLAN,                  //클랜원 초대 승낙 확인 응답.
        GS_C_GET_INVITE_CLAN_LIST,              //초대 클랜원 목록 불러오기. 
        GS_C_SYNC_CARD_RECEIVE,                 //카드 받음확인.
        GS_C_TAKE_REQUEST_CARD,                 //클랜에 클랜원들이 요청했던 모든 카드 지급 응답.

        /* 클랜,친구 채팅 */
        GS_C_SYNC_CHAT,							//클랜 채팅 메세지
        GS_C_GET_TARGET_CLAN_MEMBER,            //특정 클랜원 상세정보

        /* 프로필 이미지 변경. */
        GS_C_CHANGE_PROFILE_ICON,               //프로필 아이콘 변경.

        /* 시즌 보상 */
        GS_C_GET_SEASON_REWARD,                 //시즌 결과에 의해 알려짐.

        /* 옵저버 관련. */
        GS_C_SYNC_WATCH_GAME,            //특정 클랜원의 옵저버 리스트 ADD, DELETE
        GS_C_SYNC_WATCH_GAME_CLOSE,      //방파기 강제 퇴장 알림.
        GS_C_GET_VIEW_SERVER_INFO,       //옵저버 정보 (초기화)

        /* 리플레이 관련 */
        GS_C_GET_REPLAY_LIST,            //리플레이 정보 요청
        GS_C_SAVE_REPLAY_DATA,           //리플레이 데이터 저장 (파일)
        GS_C_CHANGE_REPLAY_AUTO_SAVE,    //리플레이 auto save 정보 전송
        GS_C_CHANGE_REPLAY_SHARE,        //리플레이 공유 on off
        GS_C_DELETE_REPLAY,				 //별로저장되어있는 리플레이.

        /* 클랜 마스터 체인지 SYNC */
        GS_C_SYNC_CHANGE_CLAN_MASTER,   //그룹 멤버 전체에게 Sync
        GS_C_SAVE_OPTION,               //옵션 저장

        GS_C_GET_RANK_LIST,             //랭킹 요청
        GS_C_SYNC_CLAN_SCORE_CHANGE,    //클랜 점수 진행중 변화 알림.

        GS_C_GET_CLAN_RANK_LIST,        //클랜 랭킹 정보
        /// <summary>
        /// These take implicit values after GS_C_GET_CLAN_RANK_LIST. Adding anything after
        /// GS_C_GET_CLAN_RANK_LIST shifts them and CGS_END.
        /// </summary>
        GS_C_DEVELOPMENT_CHEAT_LEVEL_UP, //아이템 레벨업(치트) 응답
        GS_C_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE, //엘로스코어 변경(치트) 응답
        /// <summary>
        /// CGS_END is implicit and moves whenever a member is added before it.
        /// </summary>
        CGS_END
    }

}
