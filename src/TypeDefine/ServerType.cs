namespace TypeDefine
{
/// <summary>
/// 서버 타입
/// </summary>
public enum ServerType : byte
{
	/// <summary>
	/// Has no StringEnumConverter, so JSON carries this as a number and reordering changes meaning;
	/// Max is the count.
	/// </summary>
	Agent,			//< 에이전트 서버
	Game,			//< 게임 서버
	Host,			//< 호스트 서버
	Max,			//< 갯수
}
}
