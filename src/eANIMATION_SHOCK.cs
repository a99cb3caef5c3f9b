/// <summary>
/// NULL at 0, followed by five shock animation variants numbered 1–5.
/// </summary>
public enum eANIMATION_SHOCK {
	NULL,
	SHOCK_SHOCK_1,
	SHOCK_SHOCK_2,
	SHOCK_SHOCK_3,
	SHOCK_SHOCK_4,
	SHOCK_SHOCK_5
}
