/// <summary>
/// Eight death animation slots, DEATH_0 through DEATH_7, numbered 0–7.
/// </summary>
public enum eANIMATION_DEATH
{
	DEATH_0 = 0,
	DEATH_1,
	DEATH_2,
	DEATH_3,
	DEATH_4,
	DEATH_5,
	DEATH_6,
	DEATH_7
}
