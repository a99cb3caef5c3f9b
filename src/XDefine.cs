/// <summary>
/// Names shared by the gear objects and effects: animator parameters, the material tag that marks
/// distortion, and the messages sent to effect scripts.
/// </summary>
public static class XDefine
{
	public const string ANI_HIT = "hit";
	public const string ANI_DAMAGE = "damage";
	public const string ANI_DEACTIVE = "deactive";

	public const string MAT_DISTORT = "Distort";

	public const string MSG_UpdateValue = "UpdateValue";
	public const string MSG_NcStart = "NcStart";
}
