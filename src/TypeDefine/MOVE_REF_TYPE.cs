namespace TypeDefine
{
/// <summary>
/// Direction a moving buff pushes along (its EFFECT_VALUE_02): the effect's facing or the
/// target's move input.
/// </summary>
public enum MOVE_REF_TYPE
{
	EFFECT_DIR,
	MOVE_DIR,
}
}
