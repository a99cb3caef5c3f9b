/// <summary>
/// Explicit codes with gaps; SEASON_BOX uses the separate value 9999.
/// </summary>
public enum eBoxTypeCode
{
	NONE				= 0,		// No Class
	FREE_BOX			= 1,		// 무료 상자
	SCORE_BOX			= 2,		// 게임 상점에서 구매 할 수 있는 상자.
	BASIC_BOX			= 3,
	ROYAL_BOX			= 4,		// 랜덤 뽑기 상자	//빛나는흭득
	UNIQUE_BOX			= 6,		// 랜덤 뽑기 상자	//매우희귀한흭득 늘어나는소리1
	AVDANCE_BOX			= 8,		// 최초 계급 별 상자	//독특한흭득 늘어나는소리1
	EXOTIC_BOX			= 9,		// 특별한 아이템 상자 (교환 기술)     //희귀한흭득 늘어나는소리2
	MVP_BOX				= 10,		// 경기 MVP 상자        //매우 희귀한흭득 늘어나는소리2
	SEASON_BOX			= 9999		// 시즌 보상 상자
}
