namespace TalnoLia
{
	/// <summary>
	/// 소켓 이벤트 타입
	/// </summary>
	public enum ENetEventType
	{
		/// <summary>
		/// NE_None is 0, so a default event does nothing.
		/// </summary>
		NE_None = 0,	//< 아무것도 하지 않음
		NE_Connected,	//< 연결됨
		NE_Recv,		//< 수신됨
		NE_Send,		//< 보내짐
		NE_Closed,		//< 닫힘
	}
}
