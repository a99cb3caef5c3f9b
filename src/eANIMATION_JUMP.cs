/// <summary>
/// Jump, avoid and knockback states; JUMP_UP is 3, so no member has value 2.
/// </summary>
public enum eANIMATION_JUMP {
	NULL,
	JUMP_BASE,
	JUMP_UP = 3,
	JUMP_LANDING,
	DEAD,
	AVOID_READY,
	AVOID,
	AVOID_LANDING,
	GRAVITY,
	KNOCKBACK,
	KNOCKBACK_STUN
}
