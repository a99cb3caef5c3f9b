//	서버에 요청하는 클랜 타입
public enum eClanLocation
{
	/// <summary>
	/// Region sent in clan requests.
	/// </summary>
	ASIA,	//	일본, 대만, 중국, 
	KOREA	//	한국
}
