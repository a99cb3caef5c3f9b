namespace TypeDefine
{
/// <summary>
/// 카드 UI 등급
/// </summary>
public enum eCard_UI_GRADE
{
	/// <summary>
	/// Not a byte enum and has no string converter; grades go up from C to S.
	/// </summary>
	NONE,			//< 없음
	C,				//< C 등급
	B,				//< B 등급
	A,				//< A 등급
	S,				//< S 등급
}
}
