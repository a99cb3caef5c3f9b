/// <summary>
/// Box effect sizes: NONE is 0, followed by SMALL, BIG and EXOTIC.
/// </summary>
public enum eBoxEffectType
{
	NONE = 0,
	SMALL,
	BIG,
	EXOTIC
}
