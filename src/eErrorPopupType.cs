public enum eErrorPopupType
{
	/// <summary>
	/// Starts at zero; most entries close the app or send the player back to the main screen, as
	/// their comments say.
	/// </summary>
	APP_CLOSE = 0,			//	앱 종료
	SERVER_DISCONNECT,		//	서버 접속이 끊어짐, 앱 종료
	LOGIN_FAIL,				//	클라우드 데이터 획득 실패, 앱 종료
	CONFIG_DOWNLOAD_FAIL,	//	config.bundle 획득 실패, 앱 종료
	RESPONSE_USE_NETWORK,	//	wifi 접속이 끊어짐
	RESPONSE_USE_WIFI,		//	wifi 접속이 끊어짐
	BUNDLE_DOWNLOAD_FAIL,	//	bundle이 다운로드 실패
	VERSION_DOWNLOAD_FAIL,	//	version이 다운로드 실패
	TABLE_DOWNLOAD_FAIL,	//	table이 다운로드 실패
	RECONNECT_ROOM_EXIST,	//	재접속을 요청한 룸이 없음, 앱 종료
	RETRY_CONNECT_WAITING,	//	재접속 중입니다입니다 (타이머)
	HOST_LOGIN_FAIL,		//  인게임 host 로그인 실패 문구처리, (브릿지 성공이나, host로그인 실한 경우)
	RETRY_CONNECT_MAX_TRY,	//  재접속 최대 시도 횟수 넘어 가면 메인으로.
	REPLAY_DOWNLOAD_FAIL,	//  리플레이 다운로드 실패	
	ROOM_ERROR_CLOSE,		//  방 에러 인해 그냥 종료      
	SERVER_CHECKING,		//  서버 접검 중
	OLD_BUILD_VERSION,		//  최신 버전 다운로드 요청 문구
	CDN_VERSION_ERROR,		// CDN 버전 에러
	GAMECONFIG_ERROR		// 게임설정데이터 에러
}
