/// <summary>
/// Upper-body animation states with explicit values. The numbering skips 4 and 17–21, so a raw int
/// in those gaps matches no name. XWeapon.Reload requests UPPER_RELOAD.
/// </summary>
public enum eANIMATION_UPPER
{
	NULL							= 0,
	UPPER_SHOT              		= 1,
	UPPER_RELOAD                  	= 2,
	UPPER_HIDE                  	= 3,
	KNIFE_SHOT						= 5,
	GRENADE_IN						= 6,
	ZOOM							= 7,
	C4_SHOT							= 8,
	P_AROUSAL_KIT					= 9,
	TERMINAL						= 10,
	P_SHIELD						= 11,
	STUN_GRENADE_IN					= 12,
	STUN_GRENADE_HIT				= 13,
	UAV								= 14,
	GRENADE_IN_1					= 15,
	GRENADE_IN_2					= 16,
	UPPER_RELOAD_PUMP_ACTION_OUT	= 22,
	FLASH_BANG 						= 23,
	KNOCKBACK 						= 24,
	PISTOL							= 25,
	MEDICKIT						= 26,
	AED								= 27,
	DETONATOR						= 28,
	FLARE_STORM						= 29,
	LEFT_HANDED_GRENADE				= 30
}
