/// <summary>
/// Broad animation categories with explicit values, from NULL 0 to SKILL 7.
/// </summary>
public enum eANIMATION_TYPE {
    NULL        = 0,
    IDLE        = 1,
    MOVE        = 2,
    RELOAD      = 3,
    ATTACK      = 4,
    DEATH       = 5,
    DAMAGED     = 6,
	SKILL		= 7
}
