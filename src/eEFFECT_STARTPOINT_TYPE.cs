public enum eEFFECT_STARTPOINT_TYPE
{
	/// <summary>
	/// Point where an effect is placed.
	/// </summary>
	CASTER, // AED이펙트 위치이동을 위해 추가
	TARGET
}
