/// <summary>
/// Kind of row in clan chat.
/// </summary>
public enum eClanChatItemType
{
	Message,		//	공지
	MyChat,			//	자신이 보낸 내용
	UserChat		//	다른 사람이 보낸 내용			
}
